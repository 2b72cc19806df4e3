/*
 * Answers GET requests by serving the cross-domain policy files, a home page for "/", the list of
 * known tables, and XML table data or record counts for a requested entity. ProcessRequest checks
 * the verb and the entity name, then routes /punches and /tips paths by their second segment to
 * the fetch and count helpers. Other entities only get a NewOnly flag taken from the path. The
 * helpers all write into the same response, which ProcessRequest flushes once at the end, and a
 * thrown HttpException skips that flush. A record count of -1 means no limit and sends the request
 * down the unlimited legacy query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OpenNETCF.Web;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;

namespace PC600.Padarn
{
    public class GetEntityHttpHandler : BaseEntityHttpHandler
    {
        #region IHttpHandler Members

        public override void ProcessRequest(HttpContext context)
        {
            // Any other verb is answered with NotAcceptable before the path is examined.
            if (context.Request.RequestType != "GET")
                throw new HttpException(HttpErrorCode.NotAcceptable, "Invalid verb");

            string urlPath = context.Request.Path;

            // Both policy paths get the same document; they are compared case-sensitively and
            // before the entity lookup, so no table of that name is needed.
            if ((urlPath == "/clientaccesspolicy.xml") || (urlPath == "/crossdomain.xml"))
            {
                context.Response.Write(GetClientAccessPolicy());
            }
            else
            {
                string entityName = GetEntityName(urlPath);

                // GetEntityName returns null for "/" or an empty path, so those requests land
                // here.
                if (string.IsNullOrEmpty(entityName))
                {
                    //If request is just "/", display home page
                    context.Response.Write(GetDefaultPage());
                }
                //Get requested entity name and validate
                else if (string.Compare(entityName, "TableNames", true) == 0)
                {
                    // This is served even though TableNames is not itself a table; the comparison
                    // ignores case.
                    context.Response.Write(TableNamesAsXml(m_tableNames));
                }
                else if (m_tableNames.FirstOrDefault(n => string.Compare(n, entityName, true) == 0) == null)
                    throw new HttpException(HttpErrorCode.NotFound, string.Format("The Requested Entity '{0}' Is Unknown", entityName));
                else
                {
                    // test whether the requested is a "NewOnly requet"
                    string lowerUrlPath = urlPath.ToLower();
                    // The entity is already known to be a table here, so only the path prefix
                    // decides the punch routing; the path is lower-cased, so the segments below
                    // are lower case too.
                    if(lowerUrlPath.StartsWith("/punches"))
                    {
                        int recordCount = -1;
                        // Empty segments are dropped, so "/punches/recover/50" becomes ["punches",
                        // "recover", "50"] and actualPath[1] is the sub-command.
                        string[] actualPath = Split(lowerUrlPath, '/', true);

                        if (actualPath.Length > 1)
                        {
                            switch (actualPath[1])
                            {
                                // In this legacy form, all records not yet sent are returned, with
                                // no limit.
                                case "newonly":
                                    ProcessPunchRequestLegacy(ref context, entityName, true);
                                    break;
                                case "recover":
                                    // Any limit is the third segment, e.g. 50 in
                                    // "/punches/recover/50"; if it is absent or not a number, -1
                                    // means no limit.
                                    recordCount = actualPath.Length > 2 ? TryParse(actualPath[2], -1) : -1;
                                    // Every record is reset to unsent first, and the fetch that
                                    // follows is not restricted to new records.
                                    MarkAllEntitiesAsUnsent(entityName);

                                    ProcessPunchRequest(ref context, entityName, recordCount, false);
                                    break;
                                case "count":
                                    // Any segment equal to recover, as in
                                    // "/punches/count/recover", counts all punches; otherwise only
                                    // new ones are counted. The entity name is not passed on.
                                    if (actualPath.Any(a => a.ToLower() == "recover"))
                                    {
                                        ProcessPunchCountRequest(ref context, false);
                                    }
                                    else
                                    {
                                        ProcessPunchCountRequest(ref context, true);
                                    }
                                    break;
                                default:
                                    // A bare number is a limit on new records, so "/punches/25"
                                    // asks for 25; a non-number such as "/punches/abc" gives -1
                                    // and the unlimited new-only query.
                                    recordCount = TryParse(actualPath[1], -1);
                                    ProcessPunchRequest(ref context, entityName, recordCount, true);
                                    break;
                            }
                        }
                        else
                        {
                            // "/punches" alone returns the whole table, not only new records.
                            ProcessPunchRequestLegacy(ref context, entityName, false);
                        }
                    }
                    else if (lowerUrlPath.StartsWith("/tips"))
                    {
                        // This follows the same routing as for punches, using the amount helpers
                        // and the tips table.
                        int recordCount = -1;
                        string[] actualPath = Split(lowerUrlPath, '/', true);

                        if (actualPath.Length > 1)
                        {
                            switch (actualPath[1])
                            {
                                case "newonly":
                                    ProcessAmountRequestLegacy(ref context, entityName, true);
                                    break;
                                case "recover":
                                    recordCount = actualPath.Length > 2 ? TryParse(actualPath[2], -1) : -1;
                                    MarkAllEntitiesAsUnsent(entityName);

                                    ProcessAmountRequest(ref context, entityName, recordCount, false);
                                    break;
                                case "count":
                                    if (actualPath.Any(a => a.ToLower() == "recover"))
                                    {
                                        ProcessAmountCountRequest(ref context, false);
                                    }
                                    else
                                    {
                                        ProcessAmountCountRequest(ref context, true);
                                    }
                                    break;
                                default:
                                    recordCount = TryParse(actualPath[1], -1);
                                    ProcessAmountRequest(ref context, entityName, recordCount, true);
                                    break;
                            }
                        }
                        else
                        {
                            ProcessAmountRequestLegacy(ref context, entityName, false);
                        }
                    }
                    else
                    {
                        bool newOnly = false;
                        // For other entities, p is 0 when the path has no second slash, so the
                        // check below runs for any non-empty path; "/Employee/NewOnly" sets
                        // newOnly, while "/Employee" does not.
                        int p = urlPath.IndexOf('/', 1) + 1;
                        if (p < urlPath.Length)
                        {
                            // The match ignores case and can fall anywhere after the first
                            // character, not only in the second segment.
                            newOnly = urlPath.IndexOf("NewOnly", StringComparison.InvariantCultureIgnoreCase) > 0;
                        }

                        string xml = DataProvider.GetTableAsXml(entityName, newOnly);

                        context.Response.Write(xml);
                    }
                }
            }
            // Every branch that does not throw reaches this flush.
            context.Response.Flush();
        }

        /// <summary>
        /// Errors from the reset are caught and dropped, so a recover request still goes on to
        /// fetch records.
        /// </summary>
        private void MarkAllEntitiesAsUnsent(string entityName)
        {
            try
            {
                // reset all records to unsent - this is hacky, but time is of the essence
                DataProvider.MarkEntitiesAsUnsent(entityName);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// A value of -1 selects the unlimited query; any other value, including 0 or a negative
        /// number other than -1, is passed to GetTableAsXml as the record limit.
        /// </summary>
        private void ProcessPunchRequest(ref HttpContext context, string entityName, int recordCount, bool newOnly)
        {
            if (recordCount != -1)
            {
                var xml = DataProvider.GetTableAsXml(entityName, newOnly, recordCount);
                context.Response.Write(xml);
            }
            else
            {
                ProcessPunchRequestLegacy(ref context, entityName, newOnly);
            }
        }

        /// <summary>
        /// Works like ProcessPunchRequest but falls back to the amount legacy helper.
        /// </summary>
        private void ProcessAmountRequest(ref HttpContext context, string entityName, int recordCount, bool newOnly)
        {
            if (recordCount != -1)
            {
                var xml = DataProvider.GetTableAsXml(entityName, newOnly, recordCount);
                context.Response.Write(xml);
            }
            else
            {
                ProcessAmountRequestLegacy(ref context, entityName, newOnly);
            }
        }

        private void ProcessAmountRequestLegacy(ref HttpContext context, string entityName, bool newOnly)
        {
            var xml = DataProvider.GetTableAsXml(entityName, newOnly);
            context.Response.Write(xml);
        }

        /// <summary>
        /// Writes the count as plain decimal text, not XML; when newOnly is false, all punches are
        /// counted.
        /// </summary>
        private void ProcessPunchCountRequest(ref HttpContext context, bool newOnly)
        {
            var count = DataProvider.GetPunchCount(newOnly).ToString();
            context.Response.Write(count);
        }

        private void ProcessAmountCountRequest(ref HttpContext context, bool newOnly)
        {
            var count = DataProvider.GetAmountCount(newOnly).ToString();
            context.Response.Write(count);
        }
                        
        private void ProcessPunchRequestLegacy(ref HttpContext context, string entityName, bool newOnly)
        {
            var xml = DataProvider.GetTableAsXml(entityName, newOnly);
            context.Response.Write(xml);
        }

        /// <summary>
        /// Any value int.Parse rejects, including null, empty text or a number outside the Int32
        /// range, yields defaultValue.
        /// </summary>
        private int TryParse(string value, int defaultValue)
        {
            int retVal = defaultValue;

            try
            {
                retVal = int.Parse(value);
            }
            catch
            {
                retVal = defaultValue;
            }

            return retVal;
        }

        /// <summary>
        /// Drops empty pieces when removeEmptyStrings is set, so "/a//b/" gives ["a", "b"]; any
        /// exception, such as one from a null value, gives an empty array.
        /// </summary>
        private string[] Split(string value, char split, bool removeEmptyStrings)
        {
            List<string> retVal = new List<string>();

            try
            {
                var values = value.Split(new char[] { split });
                foreach (var val in values)
                {
                    if (!string.IsNullOrEmpty(val))
                    {
                        retVal.Add(val);
                    }
                    else if (!removeEmptyStrings)
                    {
                        retVal.Add(val);
                    }
                }
            }
            catch
            {
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Writes one self-closing Table element for each name, in the given order.
        /// </summary>
        private string TableNamesAsXml(string[] names)
        {
            // <?xml version="1.0" encoding="UTF-8"?><Tables><Table Name = "Employee"/></Tables>

            StringBuilder sb = new StringBuilder(@"<?xml version=""1.0"" encoding=""UTF-8""?><Tables>");
            foreach (string name in names)
            {
                sb.AppendFormat(@"<Table Name=""{0}"" />", name);
            }
            sb.Append("</Tables>");
            return sb.ToString();
        }

        // return the default home page
        private string GetDefaultPage()
        {
            // The device service supplies the MAC address shown on the page.
            IDeviceService smartDevice = RootWorkItem.Services.Get<IDeviceService>();

            // Dynamically generate a simple HTML page to display current time
            StringBuilder responseString = new StringBuilder();
            responseString.Append("<HTML>");
            responseString.Append("<HEAD><TITLE>Ralnenex PC600 Time Clock</TITLE></HEAD>");
            responseString.Append(@"<BODY style=""background-color:#3333FF"">");
            responseString.Append(@"<P style=""text-align: 'center'; font: '16pt'; courier; color: 'white'"">");
            // The device's local time is shown as month/day/year with a 24-hour clock.
            responseString.Append(string.Format(@"Ralnenex PC600 Timeclock<br>MAC: {0}<br>Current Device Time: {1}", smartDevice.MACAddress, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss")));
            responseString.Append("</P>");
            responseString.Append("</BODY></HTML>");
            return responseString.ToString();
        }

        /// <summary>
        /// Builds a policy that allows requests from any domain, with any request headers, to every
        /// path under the root.
        /// </summary>
        private string GetClientAccessPolicy()
        {
            var sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.AppendLine("<access-policy>");
            sb.AppendLine("<cross-domain-access>");
            sb.AppendLine("<policy>");
            sb.AppendLine("<allow-from http-request-headers=\"*\">");
            sb.AppendLine("<domain uri=\"*\"/>");
            sb.AppendLine("</allow-from>");
            sb.AppendLine("<grant-to>");
            sb.AppendLine("<resource path=\"/\" include-subpaths=\"true\"/>");
            sb.AppendLine("</grant-to>");
            sb.AppendLine("</policy>");
            sb.AppendLine("</cross-domain-access>");
            sb.AppendLine("</access-policy>");

            return sb.ToString();
        }
        #endregion
    }
}
