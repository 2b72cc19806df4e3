using System;
using System.Xml.Serialization;

namespace PC600.WCF.V3.Models
{
    /// <summary>
    /// One "guid,code" entry of AddOfflinePunchesResult.Responses, parsed.
    /// </summary>
    public class OfflinePunchResult
    {
        public Guid PunchGuid { get; set; }

        public ResultCode Result { get; set; }
    }

    /// <summary>
    /// The punch direction the host reports in AddPunchResult; on the wire it is the contract's
    /// RegistrationFunctionEnum (InPunch, OutPunch).
    /// </summary>
    public enum RegFunction
    {
        [XmlEnum("InPunch")]
        In = 0,
        [XmlEnum("OutPunch")]
        Out = 1
    }
}
