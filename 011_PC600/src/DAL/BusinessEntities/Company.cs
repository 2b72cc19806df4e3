namespace PC600.DAL.BusinessEntities
{
    using PC600.Infrastructure.BusinessEntities;

    /// <summary>
    /// A representation of the company on this PC600 unit
    /// </summary>
    public class Company : EntityBase, ICompany
    {
        #region Public Properties

        /// <summary>
        /// Unique ID of the Company
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// The Company name that will be displayed on the PC600
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Address for this Company
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Address Line 2 of the company
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// City of this company
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// State of this company
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Postal code of this company
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Country of this company
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Phone number of this company
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Fax number of this company
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Home page of this company
        /// </summary>
        public string Homepage { get; set; }

        /// <summary>
        /// Scheduling Badge License
        /// </summary>
        public string LicenseCode { get; set; }

        #endregion
    }
}
