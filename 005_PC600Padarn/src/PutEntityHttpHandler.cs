/*
 * Handles PUT requests by switching on the first path segment. DeviceTime sets the device clock
 * from a Time element in the body. SystemInfo updates the system information table with its
 * read-only columns excluded. Any other segment is treated as an entity whose records are marked
 * as sent by a MarkAsSent command, and none of these paths write a response body.
 */
using System;
using System.Linq;
using OpenNETCF.Web;
using System.Xml;
using PC600.Infrastructure.Services;
using PC600.Data;
using System.Xml.Linq;
using PC600.Infrastructure;
using OpenNETCF.IoC;

namespace PC600.Padarn
{
    public class PutEntityHttpHandler : BaseEntityHttpHandler
    {
        #region public methods

        // Request URLs for some special functions
        public const string DEVICE_TIME_FOLDER_NAME = "DeviceTime";
        /// <summary>
        /// Both names are compared to the first path segment, ignoring case.
        /// </summary>
        public const string SYSTEM_INFO_FOLDER_NAME = "SystemInfo";

        // The Http PUT verb is for update. In this HTTP handler, it is te primary function - update data to DB
        public override void ProcessRequest(HttpContext context)
        {
            if (context.Request.RequestType != "PUT")
                throw new HttpException(HttpErrorCode.NotAcceptable, "Invalid verb");

            string urlPath = context.Request.Path;
            string entityName = GetEntityName(urlPath);

            // Used to set device time
            if (string.Compare(entityName, DEVICE_TIME_FOLDER_NAME, true) == 0)
            {
                string data = GetInputData(context);
                SetDeviceTime(data);
                return;
            }

            // Used to update system info
            if (string.Compare(entityName, SYSTEM_INFO_FOLDER_NAME, true) == 0)
            {
                string data = GetInputData(context);
                // DatabaseVersion and DeviceSerialNumber are passed as read-only through
                // GetReadOnlyFieldNames.
                TableData updateTable = TableData.FromXml(data, GetReadOnlyFieldNames(SYSTEM_INFO_FOLDER_NAME));
                try
                {
                    UpdateSystemInfo(updateTable);
                }
                catch (IndexOutOfRangeException e)
                {
                    // The exception message is reported as the column name.
                    throw new HttpException(HttpErrorCode.InternalServerError, string.Format("Invalid column '{0}'", e.Message));
                }

                return;
            }

            string xml = GetInputData(context);
            // The entity name is not checked against the table list here.
            ProcessEntityXml(entityName, xml);
        }

        private void ProcessEntityXml(string entityName, string xml)
        {
            XDocument doc = XDocument.Parse(xml);
            // Only the first command named MarkAsSent, matched ignoring case, is used; any other
            // commands are ignored.
            var cmds = from c in doc.Descendants("command")
                       where string.Compare(c.Attribute("name").Value, "MarkAsSent", true) == 0
                       select c;
            var updateCmd = cmds.FirstOrDefault();

            if (updateCmd == null)
            {
                throw new HttpException(HttpErrorCode.InternalServerError, "Invalid command XML");
            }

            var guidList = updateCmd.Descendants("guidList").FirstOrDefault();
            if (guidList == null)
            {
                throw new HttpException(HttpErrorCode.InternalServerError, "no guidList found");
            }

            // The text is split on commas without trimming, so "a,b" gives ["a", "b"] but "a, b"
            // keeps the leading space in " b".
            var guids = guidList.Value.Split(",".ToCharArray());

            DataProvider.MarkEntitiesAsSentByTransactionId(entityName, guids);
        }
        #endregion

        #region private methods
        private void SetDeviceTime(string data)
        {
            DateTime newDateTime;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(data);

                // The body's root element must be Time and its text is parsed with the current
                // culture; any failure in loading, lookup or parsing becomes BadRequest.
                string xml = doc.SelectSingleNode("Time").InnerText;
                newDateTime = DateTime.Parse(xml);
            }
            catch
            {
                throw new HttpException(HttpErrorCode.BadRequest, "Unable to parse DateTime");
            }

            ITimeService timeService = RootWorkItem.Services.Get<ITimeService>();
            timeService.SetTimeWithBias(newDateTime);
        }

        /// <summary>
        /// An IndexOutOfRangeException from this call is turned into a 500 by ProcessRequest.
        /// </summary>
        private void UpdateSystemInfo(TableData data)
        {
            IDataService dataService = RootWorkItem.Services.Get<IDataService>();
            dataService.UpdateSystemInfo(data);
        }
        #endregion
    }
}
