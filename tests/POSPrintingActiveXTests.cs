using System;
using System.IO;
using System.IO.Ports;
using Xunit;

// One class, since the tests read what the stand-in printer writes to standard output.
public class POSPrintingActiveXTests
{
    readonly POSPrintingActiveX.POSPrintingActiveX control = new POSPrintingActiveX.POSPrintingActiveX();
    readonly StringWriter printer = new StringWriter();

    public POSPrintingActiveXTests()
    {
        // xUnit builds a new instance per test, so each test captures into an empty writer. Tests
        // in one class never run in parallel, which keeps the global Console redirect from mixing
        // output.
        Console.SetOut(printer);
    }

    [Fact]
    public void SayHelloJoinsThePortNamesWithDots()
    {
        // Comparing against the live port list keeps this true on any machine, including one with
        // no ports.
        Assert.Equal(string.Join(".", SerialPort.GetPortNames()), control.SayHello());
    }

    [Fact]
    public void PrintReceiptAddsFourteenLineFeedsCutsAndCanPrintAgain()
    {
        string receipt = "2: Total 5.00" + new string('\n', 14) + "cut 95%" + Environment.NewLine;
        Assert.Equal("yay", control.PrintReceipt("Total 5.00"));
        Assert.Equal("yay", control.PrintReceipt("Total 5.00"));
        Assert.Equal(receipt + receipt, printer.ToString());
    }

    [Fact]
    public void PrintStampPrintsCentredOnTheSlipAndReleasesThePrinter()
    {
        string stamp = "4: \u001b|1C\n\n\r\u001b|cAPAID\n\u001b|N\n";
        Assert.Equal("yay", control.PrintStamp("PAID"));
        // A separate control succeeds only if the first left the printer free to claim.
        Assert.Equal("yay", new POSPrintingActiveX.POSPrintingActiveX().PrintStamp("PAID"));
        Assert.Equal(stamp + stamp, printer.ToString());
    }
}
