/*
 * Holds the outcome of each connection test step, a derived overall verdict, an exception text and
 * a diagnostic message.
 */
namespace PC600.Infrastructure.Shared.Support.Models
{
    public class TestConnectionResult
    {
        public bool ConnectivityTest { get; set; }

        public bool GoogleDnsResolution { get; set; }
        public bool GooglePing { get; set; }
        public bool PCOServiceDnsResolution { get; set; }
        public bool PCOServicePortPing { get; set; }
        public bool PCOServiceAvailable { get; set; }
        public bool TerminalExists { get; set; }

        public bool ProcessCanceled { get; set; }

        /// <summary>
        /// True only when the run was not canceled and all six step flags are true;
        /// ConnectivityTest plays no part.
        /// </summary>
        public bool Success
        {
            get
            {
                return ProcessCanceled == false &&
                        GoogleDnsResolution == true &&
                        GooglePing == true &&
                        PCOServiceDnsResolution == true &&
                        PCOServicePortPing == true &&
                        PCOServiceAvailable == true &&
                        TerminalExists == true;
            }
        }

        public string ErrorMessage { get; set; }

        public string Result { get; set; }
    }
}
