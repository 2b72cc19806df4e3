/*
 * Two-valued result telling whether an application update is available, with an XML namespace set
 * for serialization.
 */
namespace PC600.Updater.Zentevio
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public enum ApplicationUpdateResult {
        
        UpdateNotAvailable,
        
        UpdateAvailable,
    }

}
