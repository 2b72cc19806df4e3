// Stand-in for Rebex.Net.HttpRequestCreator and TlsVersion, written from the callers in 015:
// the allowed TLS versions are handed on to Mono's HTTP stack (ServicePointManager) by WcfBinding.
namespace Rebex.Net
{
    [System.Flags]
    public enum TlsVersion
    {
        TLS12 = 3072
    }

    public class TlsSettings
    {
        public TlsVersion SslAllowedVersions { get; set; }
    }

    public class HttpRequestCreator
    {
        private readonly TlsSettings m_settings = new TlsSettings();

        public TlsSettings Settings { get { return m_settings; } }
    }
}
