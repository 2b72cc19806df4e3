// The *Result types of IAsyncTerminalService (V3 generated-code shape, as the existing
// SyncFingerTemplatesResult), their base WCFResponseBase and CTFace, written from their readers
// in PC600.WCF.V3.cs.
using System.Xml.Serialization;

namespace PC600.WCF.V3 {
    /// <summary>
    /// Every result below derives from this class, so XmlSerializer writes and expects the
    /// inherited Result element ahead of each subclass's own elements. Each subclass numbers its
    /// own Order from 0 again. The XmlType namespace also qualifies every member element that sets
    /// none of its own, so the wrapper elements below share this namespace while their items name
    /// another.
    /// </summary>
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class WCFResponseBase {
        /// <summary>
        /// Result has no IsNullable, so there is no nil form for it; an absent element leaves the
        /// field at default(ResultCode), and each subclass's payload follows this element.
        /// </summary>
        [XmlElement(Order=0)]
        public ResultCode Result;
    }
    /// <summary>
    /// This type sits in its own contract namespace and declares no members, so XmlSerializer
    /// creates an empty CTFace for a matching element and skips any child elements it carries.
    /// </summary>
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.CTFacePC600Entity")]
    public class CTFace {
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class UpdateRequiredResult : WCFResponseBase {
        /// <summary>
        /// A plain bool: only xs:boolean text (true, false, 1 or 0) parses, and an absent element
        /// leaves false.
        /// </summary>
        [XmlElement(Order=0)]
        public bool UpdateRequired;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetServerTimeResult : WCFResponseBase {
        /// <summary>
        /// The type is spelled System.DateTime because this file imports only
        /// System.Xml.Serialization. The value is parsed from xs:dateTime text, and an absent
        /// element leaves DateTime.MinValue.
        /// </summary>
        [XmlElement(Order=0)]
        public System.DateTime ServerTime;
    }
    /// <summary>
    /// It adds no elements, so the response carries only the inherited Result.
    /// </summary>
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class UpdateEmployeeResult : WCFResponseBase {
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class AddEmployeeResult : WCFResponseBase {
        /// <summary>
        /// With IsNullable=true, a null Badge is written as an element marked xsi:nil instead of
        /// being left out, and a nil element reads back as null. Order puts Badge before PIN.
        /// </summary>
        [XmlElement(IsNullable=true, Order=0)]
        public string Badge;
        [XmlElement(IsNullable=true, Order=1)]
        public string PIN;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class AddPunchResult : WCFResponseBase {
        /// <summary>
        /// The XmlArray wrapper is an element named Benefits in the responses namespace. Each item
        /// element takes its name from its type, EmployeeBenefit, in the entities namespace. A nil
        /// wrapper yields null and an empty wrapper yields an empty array.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EmployeeBenefit[] Benefits;
        /// <summary>
        /// This is a single WorkedHours, unlike the WorkedHours[] that GetWorkedHoursResult reads
        /// under an element of the same name.
        /// </summary>
        [XmlElement(IsNullable=true, Order=1)]
        public WorkedHours Hours;
        /// <summary>
        /// With Nullable&lt;DateTime&gt; and IsNullable, both an xsi:nil element and a missing
        /// element leave null, so HasValue shows whether a time was sent.
        /// </summary>
        [XmlElement(IsNullable=true, Order=2)]
        public System.Nullable<System.DateTime> PreviousPunchDateTime;
        /// <summary>
        /// Models.RegFunction resolves to PC600.WCF.V3.Models.RegFunction. Its XmlEnum names map
        /// the wire text: "OutPunch" reads as RegFunction.Out (1). Text matching neither name makes
        /// deserialization throw, and an absent element leaves In (0).
        /// </summary>
        [XmlElement(Order=3)]
        public Models.RegFunction RegFunction;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class AddOfflinePunchesResult : WCFResponseBase {
        /// <summary>
        /// The items are plain string elements in the serialization Arrays namespace, the usual
        /// shape of a string list from a WCF data contract. This type keeps them unparsed, one text
        /// per offline punch.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] Responses;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetCompanyResult : WCFResponseBase {
        [XmlElement(IsNullable=true, Order=0)]
        public Company Company;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetLastPunchResult : WCFResponseBase {
        /// <summary>
        /// A nil Punch element reads as null, so a response can carry a Result with no punch.
        /// </summary>
        [XmlElement(IsNullable=true, Order=0)]
        public Punch Punch;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEmployeeInquiryResult : WCFResponseBase {
        [XmlElement(IsNullable=true, Order=0)]
        public EmployeeInquiry Inquiry;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEmployeeRegistrationsResult : WCFResponseBase {
        /// <summary>
        /// Each item element is named Punch in the entities namespace; the field name Punches only
        /// names the wrapper.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Punch[] Punches;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class RecoverTerminalRequiredResult : WCFResponseBase {
        [XmlElement(Order=0)]
        public bool IsRecoveryRequired;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetAudioCuesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public AudioCue[] AudioCues;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetBenefitsResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Benefit[] Benefits;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetCustomMessagesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public CustomMessage[] Messages;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetDayOfWeekObjsResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public DayOfWeekObj[] DayOfWeeks;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetDepartmentsResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Department[] Departments;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEmployeesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Employee[] Employees;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetAllowedDepartmentsResult : WCFResponseBase {
        /// <summary>
        /// The wrapper is named Departments, but each item is an EmployeeAllowedDepartment element,
        /// because the item name comes from the item type. The same wrapper name in
        /// GetDepartmentsResult holds Department items instead.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EmployeeAllowedDepartment[] Departments;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEmployeeBenefitsResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EmployeeBenefit[] Benefits;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEmployeeClassesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EmployeeClass[] Classes;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEmployeeTypesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EmployeeType[] Types;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEnvironmentsResult : WCFResponseBase {
        /// <summary>
        /// Environment cannot bind to System.Environment here, since this file does not import
        /// System. It names a type found through the enclosing PC600 namespaces.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Environment[] Environments;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetEnvironmentMessageRangesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EnvironmentMessageRange[] Ranges;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetLockoutsResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Lockout[] Lockouts;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetMessagesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Message[] Messages;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetMessageRangesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public MessageRange[] Ranges;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetPayclassesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public PayClass[] Payclasses;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetSupervisedEmployeesResult : WCFResponseBase {
        /// <summary>
        /// The wrapper element is named Mappings, while each item element is named
        /// SupervisedEmployee after its type.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public SupervisedEmployee[] Mappings;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetSupervisorCodesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public SupervisorOverrideCode[] Codes;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetTipsResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Tip[] Tips;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetTransactionTypesResult : WCFResponseBase {
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public TransactionType[] Types;
    }
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    public class GetWorkedHoursResult : WCFResponseBase {
        /// <summary>
        /// This uses the same Hours element name as AddPunchResult, but here Hours is a wrapper of
        /// WorkedHours items rather than one WorkedHours element.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public WorkedHours[] Hours;
    }
}
