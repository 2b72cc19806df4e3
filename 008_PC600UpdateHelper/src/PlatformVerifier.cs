/*
 * Decides whether a CAB suits this device by comparing the registry's platform type with the type
 * the CAB declares, ignoring case.
 */
using System;
using Microsoft.Win32;


namespace PC600.UpdateHelper
{
    public class PlatformVerifier
    {
        public static string GetPlatformName() 
        {
            try 
            {
                // A missing key or a non-string value throws here, and the catch returns null.
                RegistryKey platformKey = Registry.LocalMachine.OpenSubKey(@"Software\Platform");
                string platformName = (string)platformKey.GetValue("PlatformType");
                return platformName;
            }
            catch 
            {
                return null;
            }
        }

        public static bool ValidateCab(string cabFilename) 
        {
            string platformName = PlatformVerifier.GetPlatformName();
            // A device with no readable platform type accepts any CAB.
            if (platformName == null)
                return true;

            CABVerifier verifier = new CABVerifier(cabFilename);
            string filePlatformName = verifier.GetPlatformName();
            // Once the device has a type, a CAB declaring none is rejected.
            if (filePlatformName == null)
                return false;

            if (String.Compare(platformName, filePlatformName, true) == 0)
                return true;
            else
                return false;
        }
    }
}
