/*
 * Plain holder for manufacturing details; ToString gives three lines with model, serial and
 * hardware version, leaving out mfgdate.
 */
using System;

namespace PC600.Infrastructure.Shared.Models.Install
{
    public class MfgInfoModel
    {
        public string model { get; set; }
        public string serialNumber { get; set; }
        public string hardwareVersion { get; set; }
        public string mfgdate { get; set; }

        public override string ToString()
        {
            return string.Format("Model: {0}{1}SN: {2}{1}HW Version: {3}", model, Environment.NewLine, serialNumber, hardwareVersion);
        }
    }
}
