/*
 * Declares the contract for a company record. It extends IEntity, so it also carries GUID and
 * SentToHost. Every member here is a read-write property, and CompanyID is the only one that is
 * not a string.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for ICompany objects.
    /// </summary>
    public interface ICompany : IEntity
    {
        int CompanyID { get; set; }
        string CompanyName { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string City { get; set; }
        string State { get; set; }
        string PostalCode { get; set; }
        string Country { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        string Homepage { get; set; }
        string LicenseCode { get; set; }
    }
}
