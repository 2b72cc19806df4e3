/*
 * Declares a stored fingerprint template with two finger slots, each pairing an int FingerID with
 * byte-array print data. GetID returns the template as an EntityIdentifier.
 */
using System;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IFingerprintTemplate objects.
    /// </summary>
    public interface IFingerprintTemplate : IEntity
    {
        int TemplateID { get; set; }
        int EmployeeID { get; set; }
        int FingerID1 { get; set; }
        int FingerID2 { get; set; }
        byte[] PrintData1 { get; set; }
        byte[] PrintData2 { get; set; }
        DateTime StoredOn { get; set; }
        EntityIdentifier GetID();
    }
}
