/*
 * Accepts or rejects a server certificate through the ICertificatePolicy callback. The problem
 * code arrives as an int. CheckValidationResult accepts it only when it equals SUCCESS or CHAINING
 * and rejects every other value, whether or not a constant below names it.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace PC600.WCF.Entities
{
    public class CertPolicy : ICertificatePolicy
    {

        private const uint SUCCESS = 0;
        private const uint EXPIRED = 0x800B0101;
        private const uint VALIDITYPERIODNESTING = 0x800B0102;
        private const uint ROLE = 0x800B0103;
        private const uint PATHLENCONST = 0x800B0104;
        private const uint CRITICAL = 0x800B0105;
        private const uint PURPOSE = 0x800B0106;
        private const uint ISSUERCHAINING = 0x800B0107;
        private const uint MALFORMED = 0x800B0108;
        private const uint UNTRUSTEDROOT = 0x800B0109;
        private const uint CHAINING = 0x800B010A;
        private const uint REVOKED = 0x800B010C;
        private const uint UNTRUSTEDTESTROOT = 0x800B010D;
        private const uint REVOCATION_FAILURE = 0x800B010E;
        private const uint CN_NO_MATCH = 0x800B010F;
        private const uint WRONG_USAGE = 0x800B0110;
        private const uint UNTRUSTEDCA = 0x800B0112;

        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem)
        {

            // The codes above 0x7FFFFFFF arrive as negative ints. Casting to uint restores the
            // unsigned value, so case labels such as 0x800B010A can match.
            switch ((uint)certificateProblem)
            {
                case (uint)SUCCESS:
                    {
                        return true;        //// success, no errors found
                    }
                case (uint)CHAINING:
                    {
                        return true;         //// a bit broad, only a known chaining error is allowed to pass validation...
                    }
             
                // Any other code, including EXPIRED, REVOKED or CN_NO_MATCH, makes the request
                // fail validation.
                default:
                    {
                        return false;
                    }
            }
        }
    }
}
