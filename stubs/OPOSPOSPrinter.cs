// Stand-in for the OPOS POS printer control and its printer, so that the control runs without COM
// or a device. On Windows the control's interop assembly takes its place. What the printer would
// print goes to standard output. Results are 0 on success, else non-zero as an OPOS control's are.
using System;

namespace POS.Devices
{
    public class OPOSPOSPrinter
    {
        // A claim is exclusive: while one control holds the printer, another's claim fails.
        private static OPOSPOSPrinter claimant;
        private bool open, enabled;
        private bool Claimed => claimant == this;

        public string DeviceName { get; private set; }
        public string DeviceDescription => "Stand-in POS printer";
        // OPOS states: 1 closed, 2 idle.
        public int State => open ? 2 : 1;

        public bool DeviceEnabled
        {
            get { return enabled; }
            set { enabled = Claimed && value; }
        }

        public int Open(string deviceName)
        {
            if (open) return 1;
            open = true;
            DeviceName = deviceName;
            return 0;
        }

        public int ClaimDevice(int timeout)
        {
            if (open && claimant == null) claimant = this;
            return Claimed ? 0 : 1;
        }

        public int ReleaseDevice()
        {
            int result = Claimed ? 0 : 1;
            if (Claimed) claimant = null;
            enabled = false;
            return result;
        }

        public int Close()
        {
            int result = open ? 0 : 1;
            ReleaseDevice();
            open = false;
            return result;
        }

        public int PrintNormal(int station, string data)
        {
            if (enabled) Console.Write(station + ": " + data);
            return Enabled();
        }

        public int CutPaper(int percentage)
        {
            if (enabled) Console.WriteLine("cut " + percentage + "%");
            return Enabled();
        }

        // The slip counts as inserted and removed at once.
        public int BeginInsertion(int timeout) => Enabled();
        public int EndInsertion() => Enabled();
        public int BeginRemoval(int timeout) => Enabled();
        public int EndRemoval() => Enabled();

        private int Enabled() => enabled ? 0 : 1;
    }
}
