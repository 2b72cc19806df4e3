/*
 * Hosts the embedded web server; constructing the service creates and starts the server, and the
 * finalizer stops it.
 */
using System;
using System.Xml.XPath;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using OpenNETCF.Web.Server;
using OpenNETCF.Web;

namespace PC600.Padarn.Services
{
    class WebDataService : IWebDataService
    {
        private WebServer m_server = null;

        public WebDataService()
        {
            m_server = new WebServer();
            this.Start();
        }

        ~WebDataService()
        {
            this.Stop();
            m_server = null;
        }

        #region IWebDataService Members

		public void Start() {
			try {
				m_server.Start();
			}
			catch (Exception) {
				// A failure to start is not rethrown; when a debugger is attached, execution
				// breaks here instead.
				if (System.Diagnostics.Debugger.IsAttached) {
					System.Diagnostics.Debugger.Break();
				}

			}
		}

		public void Stop() {
			m_server.Stop();
		}

		#endregion
	}
}
