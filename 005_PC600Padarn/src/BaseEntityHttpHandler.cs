/*
 * Base class for the verb-specific handlers, giving them shared request helpers: reading the body
 * as UTF-8 text, taking the entity name from the first path segment, and listing the fields a
 * client may not write. The table-name list and the data provider are static, so every handler
 * instance shares them. The first constructor call loads the list, which in turn resolves the
 * provider through the IoC container.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using OpenNETCF.Web;
using PC600.Infrastructure;

namespace PC600.Padarn
{
    public abstract class BaseEntityHttpHandler : IHttpHandler
    {
        #region attributes
        protected static string[] m_tableNames = null;
        static IDataProvider m_dataProvider = null;
        #endregion

        public BaseEntityHttpHandler()
        {
            // The list is loaded only once; later instances reuse the list loaded by the first
            // one.
            if (m_tableNames == null)
            {
                m_tableNames = DataProvider.GetAllTableNames();
            }
        }

        #region IHttpHandler Members
        public abstract void ProcessRequest(HttpContext context);
        #endregion

        #region private methods

        // Read the Http body content from input stream
        protected string GetInputData(HttpContext context)
        {
            using (StreamReader stream = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                return stream.ReadToEnd();
            }
        }

        // Get the entity name from the URI that matches the URI style of "/{EntityName}/action"
        protected string GetEntityName(string path)
        {
            // Takes the text between the leading slash and the next one: "/Punches/NewOnly" gives
            // "Punches", "/Employee" gives "Employee", and "/" or "" gives null.
            if (path.Length <= 1)
                return null;

            int pos = path.IndexOf('/', 1);
            if (pos < 0)
                return path.Substring(1);

            return path.Substring(1, pos - 1);
        }

        #endregion

        #region properties
        protected PC600.Infrastructure.IDataProvider DataProvider
        {
            get
            {
                if (m_dataProvider == null)
                {
                    m_dataProvider = OpenNETCF.IoC.RootWorkItem.Services.Get<PC600.Infrastructure.IDataProvider>();
                }

                return m_dataProvider;
            }
        }
        #endregion

        /// <summary>
        /// The name is matched ignoring case; for SystemInfo the two named columns are read-only,
        /// and any other entity gets an empty array, never null.
        /// </summary>
        protected string[] GetReadOnlyFieldNames(string entityName)
        {
            string[] rof = null;
            switch (entityName.ToLower())
            {
                case "systeminfo":
                    rof = new string[] { "DatabaseVersion", "DeviceSerialNumber" };
                    break;
                default:
                    rof = new string[] { };
                    break;
            }

            return rof;
        }
    }
}
