// Stand-in for OpenNETCF.Windows.Forms power status (SystemInformation2.PowerStatus), written from the callers in
// this tree. The device's power is this machine's: /sys/class/power_supply when present, mains power otherwise.
using System.IO;
using System.Linq;

namespace OpenNETCF.Windows.Forms
{
    public enum PowerLineStatus
    {
        Offline = 0,
        Online = 1,
        Unknown = 255
    }

    public class PowerStatus
    {
        private const string Supplies = "/sys/class/power_supply";

        public PowerLineStatus PowerLineStatus
        {
            get
            {
                var mains = Supply("Mains");
                if (mains == null) return PowerLineStatus.Online;
                return File.ReadAllText(Path.Combine(mains, "online")).Trim() == "1" ? PowerLineStatus.Online : PowerLineStatus.Offline;
            }
        }

        public byte BatteryLifePercent
        {
            get
            {
                var battery = Supply("Battery");
                // With no battery this stub reports 100, while the Windows power status reports
                // 255 for an unknown battery level.
                if (battery == null) return 100;
                return byte.Parse(File.ReadAllText(Path.Combine(battery, "capacity")).Trim());
            }
        }

        private static string Supply(string type)
        {
            if (!Directory.Exists(Supplies)) return null;
            return Directory.GetDirectories(Supplies)
                .FirstOrDefault(d => File.Exists(Path.Combine(d, "type")) && File.ReadAllText(Path.Combine(d, "type")).Trim() == type);
        }
    }

    public static class SystemInformation2
    {
        public static PowerStatus PowerStatus
        {
            get { return new PowerStatus(); }
        }
    }
}
