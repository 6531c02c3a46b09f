/*
 * Exposes a COM-visible class that lists serial ports and prints through one shared OPOS printer
 * field. Each print method opens the fixed device name, claims it with a 6000 ms timeout and
 * enables it. After printing it releases and closes the device, so nothing stays claimed between
 * calls. A dispatch event interface and a matching delegate are also declared.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace POSPrintingActiveX
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("POSPrintingActiveX.POSPrinting")]
    [Guid("6DB690DF-884C-4533-BA0E-8A9CD0A01812")]
    public class POSPrintingActiveX
    {
        public static string LF;
        public static string ESC;
        public static string ENTER;

        static POSPrintingActiveX()
        {
            LF = "\n";
            ESC = "\u001b";
            ENTER = "\u0017"; // ctrl + w
        }

        [ComVisible(true)]
        public string SayHello()
        {
            string[] ports = SerialPort.GetPortNames();
            // Port names are joined with dots, so COM1 and COM3 give "COM1.COM3"; with no ports
            // the result is empty.
            string joined = string.Join(".", ports);
            return joined;
        }

        POS.Devices.OPOSPOSPrinter g_posPrinter = new POS.Devices.OPOSPOSPrinter();

        [ComVisible(true)]
        public string PrintReceipt(string text)
        {
            g_posPrinter.Open("NCRPOSPrinter.0");
            g_posPrinter.ClaimDevice(6000);
            g_posPrinter.DeviceEnabled = true;
            var deviceEnabledValue = g_posPrinter.DeviceEnabled;
            
            text = text + LF + LF + LF + LF + LF + LF + LF;
            var deviceDescription = g_posPrinter.DeviceDescription;
            var deviceName = g_posPrinter.DeviceName;
            var state = g_posPrinter.State;
            // With the seven line feeds added above, the text ends in fourteen line feeds before
            // the cut.
            text = text + LF + LF + LF + LF + LF + LF + LF;

            // Station 2 selects the receipt station.
            g_posPrinter.PrintNormal(2, text);
            // The cut amount is a percentage, so 95 asks for a nearly full cut.
            g_posPrinter.CutPaper(95);
            g_posPrinter.ReleaseDevice();
            g_posPrinter.Close();
            
            return "yay";
        }

        [ComVisible(true)]
        public string PrintStamp(string text)
        {
            g_posPrinter.Open("NCRPOSPrinter.0");
            g_posPrinter.ClaimDevice(6000);
            g_posPrinter.DeviceEnabled = true;
            var deviceEnabledValue = g_posPrinter.DeviceEnabled;
            // Waits up to 6000 ms for a slip to be inserted before printing on it.
            g_posPrinter.BeginInsertion(6000);
            g_posPrinter.EndInsertion();
            // The escape sequences select single-width characters, center the stamp text, then
            // reset to normal formatting.
            string str = ESC + "|1C" + LF + LF + "\r" + ESC + "|cA" + text + LF + ESC + "|N" + LF;
            // Station 4 selects the slip station.
            g_posPrinter.PrintNormal(4, str);
            g_posPrinter.BeginRemoval(6000);
            g_posPrinter.EndRemoval();
            g_posPrinter.ReleaseDevice();
            g_posPrinter.Close();
            return "yay";
        }
    }

    [
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    Guid("68BD4E0D-D7BC-4cf6-BEB7-CAB950161E79")
    ]
    public interface ControlEvents
    {
        [DispId(1610743809)]
        void OnClose(string redirectUrl);
    }
    // The delegate used to invoke OnClose function  
    public delegate void ControlEventHandler(string redirectUrl);
}
