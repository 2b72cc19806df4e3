/*
 * Handles POST requests in two forms. When the entity is Update, the body carries a data
 * transaction command, which is built and executed, and then the connectivity service records the
 * time of this REST update. Any other path must name a known table, and its body is a table XML
 * document. That document is written through the transaction service or, when flagged, by clearing
 * the table and bulk-inserting the rows. Processing exceptions become HTTP status codes:
 * NotImplementedException gives 501, ApplicationException gives 409 and anything else gives 500.
 */
using OpenNETCF.Web;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Data;
using System.Linq;
using System.Xml.Linq;
using System;

namespace PC600.Padarn
{
    public class PostEntityHttpHandler : BaseEntityHttpHandler
    {
        /// <summary>
        /// Resolved on the first Update request and then shared by all instances.
        /// </summary>
        private static IConnectivityService ConnectivityService
        {
            get;
            set;
        }

        /// <summary>
        /// Hides the base DataProvider inside this class, so HandleTableUpdate resolves and caches
        /// its own provider while the base constructor still uses the base one.
        /// </summary>
        private static IDataProvider DataProvider
        {
            get;
            set;
        }

        public override void ProcessRequest(HttpContext context)
        {
            // Check the http verb to POST
            if (context.Request.RequestType != "POST")
                throw new HttpException(HttpErrorCode.NotAcceptable, "Invalid verb");

            string urlPath = context.Request.Path;
            string entityName = GetEntityName(urlPath);
            IEntityService dbService = RootWorkItem.Services.Get<IEntityService>();
            IDataTransactionService xactService = RootWorkItem.Services.Get<IDataTransactionService>();

            if( string.Compare(entityName, "Update", true) == 0)
            {
                // The command is built before the try below, so an exception from reading it is
                // not mapped to those status codes.
                var dataCommand = dbService.CreateDataTransactionCommandFromXml(GetInputData(context));

                // hand off the command to be executed
                try
                {
                    xactService.ProcessCommand(dataCommand);
                }
                catch (NotImplementedException nie)
                {
                    throw new HttpException(HttpErrorCode.NotImplemented, nie.Message);
                }
                catch (ApplicationException ae)
                {
                    throw new HttpException(HttpErrorCode.Conflict, ae.Message);
                }
                catch (Exception e)
                {
                    throw new HttpException(HttpErrorCode.InternalServerError, e.Message);
                }

                if (ConnectivityService == null)
                {
                    ConnectivityService = RootWorkItem.Services.Get<IConnectivityService>();
                }

                var timeService = RootWorkItem.Services.Get<ITimeService>();

                // Reached only when the command ran without throwing, since every catch rethrows.
                ConnectivityService.LastRESTUpdate = timeService.CurrentTime;
            }
            else
            {
                //  test whether the table exists
                if (m_tableNames.FirstOrDefault(n => string.Compare(n, entityName, true) == 0) == null)
                    throw new HttpException(HttpErrorCode.NotFound, string.Format("The Requested Entity '{0}' Is Unknown", entityName));

                // get the posted XML and process it
                try
                {
                    string xml = GetInputData(context);

                    HandleTableUpdate(xactService, entityName, xml);
                }
                catch (NotImplementedException nie)
                {
                    throw new HttpException(HttpErrorCode.NotImplemented, nie.Message);
                }
                catch (ApplicationException ae)
                {
                    throw new HttpException(HttpErrorCode.Conflict, ae.Message);
                }
                catch (Exception e)
                {
                    throw new HttpException(HttpErrorCode.InternalServerError, e.Message);
                }
            }
        }

        private void HandleTableUpdate(IDataTransactionService xactService, string entityName, string xml)
        {
            // parse the xml to see if the "noTransaction" flag is set
            XDocument doc = XDocument.Parse(xml);
            // The root must be named table; otherwise root is null, the next line throws, and
            // ProcessRequest reports the error as 500.
            var root = doc.Element("table");
            var noXactionAttribute = root.Attribute("noTransaction");

            // Only the exact, case-sensitive value "true" skips the transaction; "True" or a
            // missing attribute goes through WriteTableData.
            if((noXactionAttribute == null) || (noXactionAttribute.Value != "true"))
            {
                xactService.WriteTableData(xml, GetReadOnlyFieldNames(entityName), false);
            }
            else
            {
                if (DataProvider == null)
                {
                    DataProvider = RootWorkItem.Services.Get<IDataProvider>();
                }

                var connection = DataProvider.GetDatabaseConnection();

                // Clearing and then inserting on one connection with no transaction means the
                // posted rows replace the table's whole contents.
                DataProvider.ClearTable(entityName, connection, null);
                DataProvider.BulkInsert(entityName, root, GetReadOnlyFieldNames(entityName), connection, null);
            }
        }
    }
}
