using System;

// Does the COM host's part: creates the control and calls the job that the first argument names.
class Program
{
    static void Main(string[] args)
    {
        var control = new POSPrintingActiveX.POSPrintingActiveX();
        string job = args.Length > 0 ? args[0] : "";
        string text = args.Length > 1 ? args[1] : "";
        if (job == "hello") Console.WriteLine(control.SayHello());
        else if (job == "receipt") Console.WriteLine(control.PrintReceipt(text));
        else if (job == "stamp") Console.WriteLine(control.PrintStamp(text));
        else Console.WriteLine("usage: hello | receipt TEXT | stamp TEXT");
    }
}
