/*
 * Installs certificates on the device in three steps. First it writes a CA certificate blob from
 * the embedded resources into a fixed registry key under CurrentUser's Root certificates. Next it
 * deletes a fixed key entry and certificate entry under the My store. Last it imports a
 * certificate and its private key from resources into the TrustedPublisher store. LoadCertificates
 * is the public entry and runs the steps in that order. The two registry helpers catch their own
 * exceptions, so a failure in one does not stop the steps after it.
 */
using System;

using PC600.WCF.Properties;
using OpenNETCF.Security;

namespace PC600.WCF.Entities
{
    public static class CertHelper
    {
        
        public static void LoadCertificates()
        {
            try
            {
                // Install the zenteviodevCaCert and remove the Communication Key and Certificate pair.............
                InstallNewCaCertificate();
                // RemoveCertAndKey runs even if the install before it failed, because that helper
                // swallows its own errors.
                RemoveCertAndKey();

                // Add the signed OBDEREN certs
                OpenNETCF.Security.Cryptography.X509Certificates.X509Store store = new OpenNETCF.Security.Cryptography.X509Certificates.X509Store(OpenNETCF.Security.Cryptography.X509Certificates.StoreName.TrustedPublisher, OpenNETCF.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                // The first import adds the certificate itself. The second adds the private-key
                // resource into the same store, unlocked by the given password.
                store.Certificates.Import(Resources.OBDEREN);
                store.Certificates.Import(Resources.OBDEREN_PVK, "<pvk-password>");
                store = null;
              
            }
            catch (Exception ex) { ;}
        }


        // Installs zenteviodev.crt .............................
        private static void InstallCaCertificate()
        {
            try
            {
                string keyPath = "Comm\\Security\\SystemCertificates\\Root\\Certificates\\B8A23539FE710705507CC7B58F400899CBA11BF9";
                var rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true);
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
                }
                else
                {
                   rk.DeleteValue("Blob", false);
                }
                // The blob is written as REG_BINARY under the value name "Blob", on either the
                // newly created key or the reopened one.
                rk.SetValue("Blob", Resources.zenteviodev, Microsoft.Win32.RegistryValueKind.Binary);
                rk.Close();
            }
            catch (Exception ex){ ex.ToString(); } 
        }

        // Installs the new zenteviodev.crt .............................
        private static void InstallNewCaCertificate()
        {
            try
            {
                string keyPath = "Comm\\Security\\SystemCertificates\\Root\\Certificates\\D18957D743C84E72E878F5E624A5869C62CA54A9";
                var rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true);
                // The key is opened writable. If it does not exist yet it is created, which also
                // yields a writable handle.
                if (rk == null)
                {
                    rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
                }
                else
                {
                    // Passing false means a missing "Blob" value raises no exception, so the old
                    // value is cleared before the rewrite whether or not it existed.
                    rk.DeleteValue("Blob", false);
                }
                rk.SetValue("Blob", Resources.zenteviodev_new, Microsoft.Win32.RegistryValueKind.Binary);
                // Close releases the registry handle. It is skipped if SetValue throws, because
                // control then jumps to the catch.
                rk.Close();
            }
            catch (Exception ex) { ex.ToString(); } 
        }
        
        //  Removes existing Key and Cert in registry .............................
        private static void RemoveCertAndKey()
        {
            try
            {
                string keyPath1 = @"Comm\Security\SystemCertificates\My\Keys\C79328AF0505EA602AFD926118A1F4F1084CB170";
                string keyPath2 = @"Comm\Security\SystemCertificates\My\Certificates\727153C2A8E2466831D2B39D79FE8DE847BEC794";
                // With throwOnMissingSubKey set to false, deleting an absent key does nothing, so
                // repeated runs do not throw here.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(keyPath1, false);
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(keyPath2, false);
            }
            catch (Exception ex) { ex.ToString(); }
        }
    }
}
