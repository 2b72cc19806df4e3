// Stand-in for OpenNETCF.Security.Cryptography.X509Certificates (the device certificate store), written from the
// callers in this tree, over System.Security.Cryptography.X509Certificates.X509Store.
using Sys = System.Security.Cryptography.X509Certificates;

namespace OpenNETCF.Security.Cryptography.X509Certificates
{
    public enum StoreName
    {
        TrustedPublisher = 8
    }

    public enum StoreLocation
    {
        CurrentUser = 1
    }

    public class X509Store
    {
        public X509Store(StoreName name, StoreLocation location)
        {
            Certificates = new X509CertificateCollection(new Sys.X509Store((Sys.StoreName)(int)name, (Sys.StoreLocation)(int)location));
        }

        public X509CertificateCollection Certificates { get; set; }
    }

    public class X509CertificateCollection
    {
        private readonly Sys.X509Store m_store;

        internal X509CertificateCollection(Sys.X509Store store)
        {
            m_store = store;
        }

        public void Import(byte[] rawData)
        {
            Add(new Sys.X509Certificate2(rawData));
        }

        public void Import(byte[] rawData, string password)
        {
            Add(new Sys.X509Certificate2(rawData, password, Sys.X509KeyStorageFlags.PersistKeySet));
        }

        private void Add(Sys.X509Certificate2 certificate)
        {
            m_store.Open(Sys.OpenFlags.ReadWrite);
            try
            {
                m_store.Add(certificate);
            }
            finally
            {
                m_store.Close();
            }
        }
    }
}
