namespace PC600.Data
{
    using System;
    using System.Xml;

    /// <summary>
    /// Concrete class representing a transaction to perform on the importer data
    /// </summary>
    internal class DataTransactionCommand : IDataTransactionCommand
    {
        #region Properties

        /// <summary>
        /// What this Update process should tell the DataManger to do
        /// </summary>
        public DataTransactionAction Action { get; private set; }

        public bool ErasePunches { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiate the class with a set of member data
        /// </summary>
        /// <param name="action">What to do with the import data</param>
        public DataTransactionCommand(DataTransactionAction action, bool erasePunches)
        {
            this.Action = action;
            this.ErasePunches = erasePunches;
        }

        /// <summary>
        /// Instantiate the class with raw XML
        /// </summary>
        /// <param name="xml">An update packet that will be formatted into this class</param>
        public DataTransactionCommand(string xml)
        {
            // parse the XML
            var doc = new XmlDocument();
            // Malformed XML throws here, outside the try, so the caller sees the XmlException.
            doc.LoadXml(xml);

            // set defaults if things dont parse correctly
            ErasePunches = false;

            // Any failure inside, including a bad action value, is swallowed; Action then keeps
            // its default value and ErasePunches is false.
            try
            {
                // there should be a root node called update
                var node = doc.SelectSingleNode("update");
                if (node == null)
                {
                    throw new ArgumentException("Invalid data - missing Update root node");
                }

                // there should be an attribute in above node named action
                var attrib = node.Attributes["action"];
                if (attrib == null)
                {
                    throw new ArgumentException("Invalid data - missing action attribute");
                }

                // initialize properties
                this.Action = (DataTransactionAction)Enum.Parse(typeof(DataTransactionAction), attrib.Value, true);

                this.ErasePunches = false;
                attrib = node.Attributes["erasePunches"];
                if (attrib != null)
                {
                    // bool.Parse accepts only "True" or "False" in any case; anything else throws
                    // and leaves ErasePunches false.
                    this.ErasePunches = bool.Parse(attrib.Value);
                }

            }
            catch
            {
                this.ErasePunches = false;
            }
        }

        #endregion
    }
}
