/*
 * Produces the device's manufacturing details as an MfgInfoModel. LoadMfgInfo reads the text from
 * \FlashDisk\boot\mfginfo.dat. When that file is absent, it uses the BaseMfgInfo resource with the
 * serial number filled in. It then passes the text to GetModelFromJson for deserialization. A null
 * or empty text yields a placeholder model whose only real field is the database serial number.
 * Text that fails to deserialize yields null, so callers must handle both outcomes.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using PC600.Infrastructure.Shared.Models.Install;
using PC600.Infrastructure.Shared.Properties;

namespace PC600.Infrastructure.Shared.Install
{
    public static class StaticDataHelper
    {
        public static MfgInfoModel GetModelFromJson(string Json, string DBSerialNumber)
        {
            MfgInfoModel Result = null;

            // Empty input also covers a read failure, since LoadMfgInfoFileContents returns null
            // when reading throws.
            if (!string.IsNullOrEmpty(Json))
            {
                try
                {
                    Result = JsonConvert.DeserializeObject<MfgInfoModel>(Json);
                }
                catch(Exception)
                {
                    Result = null;
                    if(System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }
            else
            {
                Result = new MfgInfoModel
                {
                    hardwareVersion = "<unknown>",
                    mfgdate = "<unknown>",
                    model = "<unknown>",
                    serialNumber = DBSerialNumber
                };
            }

            return Result;
        }

        public static MfgInfoModel LoadMfgInfo(string DBSerialNumber)
        {
            return GetModelFromJson(LoadMfgInfoFileContents(DBSerialNumber), DBSerialNumber);
        }

        public static string LoadMfgInfoFileContents(string DBSerialNumber)
        {
            string Result = null;

            try
            {
                if (File.Exists(@"\FlashDisk\boot\mfginfo.dat"))
                {
                    using (var reader = new StreamReader(File.OpenRead(@"\FlashDisk\boot\mfginfo.dat")))
                    {
                        Result = reader.ReadToEnd();
                    }
                }
                else
                {
                    // The serial replaces every "<<SERIAL>>" token in the template, and a null or
                    // empty serial is written as "<unknown>".
                    Result = Resources.BaseMfgInfo.Replace("<<SERIAL>>", !string.IsNullOrEmpty(DBSerialNumber) ? DBSerialNumber : "<unknown>");
                }
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            return Result;
        }
    }
}
