namespace PC600.WCF.V3 {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class CustomMessage {
        
        private System.Nullable<int> audioCueIDField;
        
        private bool audioCueIDFieldSpecified;
        
        private string employeeGuidField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private System.Nullable<bool> inPunchField;
        
        private bool inPunchFieldSpecified;
        
        private string messageField;
        
        private System.Nullable<int> remainingField;
        
        private bool remainingFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<int> AudioCueID {
            get {
                return this.audioCueIDField;
            }
            set {
                this.audioCueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AudioCueIDSpecified {
            get {
                return this.audioCueIDFieldSpecified;
            }
            set {
                this.audioCueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EmployeeGuid {
            get {
                return this.employeeGuidField;
            }
            set {
                this.employeeGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int EmployeeID {
            get {
                return this.employeeIDField;
            }
            set {
                this.employeeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeIDSpecified {
            get {
                return this.employeeIDFieldSpecified;
            }
            set {
                this.employeeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<bool> InPunch {
            get {
                return this.inPunchField;
            }
            set {
                this.inPunchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InPunchSpecified {
            get {
                return this.inPunchFieldSpecified;
            }
            set {
                this.inPunchFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> Remaining {
            get {
                return this.remainingField;
            }
            set {
                this.remainingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RemainingSpecified {
            get {
                return this.remainingFieldSpecified;
            }
            set {
                this.remainingFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class AudioCue {
        
        private int audioCueIDField;
        
        private bool audioCueIDFieldSpecified;
        
        private string filenameField;
        
        private string friendlyNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int AudioCueID {
            get {
                return this.audioCueIDField;
            }
            set {
                this.audioCueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AudioCueIDSpecified {
            get {
                return this.audioCueIDFieldSpecified;
            }
            set {
                this.audioCueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Filename {
            get {
                return this.filenameField;
            }
            set {
                this.filenameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class EmployeeInquiry {
        
        private EmployeeBenefit[] benefitsField;
        
        private Punch lastPunchField;
        
        private WorkedHours workedHoursField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public EmployeeBenefit[] Benefits {
            get {
                return this.benefitsField;
            }
            set {
                this.benefitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Punch LastPunch {
            get {
                return this.lastPunchField;
            }
            set {
                this.lastPunchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public WorkedHours WorkedHours {
            get {
                return this.workedHoursField;
            }
            set {
                this.workedHoursField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class EmployeeBenefit {
        
        private decimal allowedField;
        
        private bool allowedFieldSpecified;
        
        private System.DateTime asOfField;
        
        private bool asOfFieldSpecified;
        
        private decimal balanceField;
        
        private bool balanceFieldSpecified;
        
        private Benefit benefitField;
        
        private string employeeGuidField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private decimal takenField;
        
        private bool takenFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Allowed {
            get {
                return this.allowedField;
            }
            set {
                this.allowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowedSpecified {
            get {
                return this.allowedFieldSpecified;
            }
            set {
                this.allowedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime AsOf {
            get {
                return this.asOfField;
            }
            set {
                this.asOfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AsOfSpecified {
            get {
                return this.asOfFieldSpecified;
            }
            set {
                this.asOfFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BalanceSpecified {
            get {
                return this.balanceFieldSpecified;
            }
            set {
                this.balanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public Benefit Benefit {
            get {
                return this.benefitField;
            }
            set {
                this.benefitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string EmployeeGuid {
            get {
                return this.employeeGuidField;
            }
            set {
                this.employeeGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int EmployeeID {
            get {
                return this.employeeIDField;
            }
            set {
                this.employeeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeIDSpecified {
            get {
                return this.employeeIDFieldSpecified;
            }
            set {
                this.employeeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal Taken {
            get {
                return this.takenField;
            }
            set {
                this.takenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TakenSpecified {
            get {
                return this.takenFieldSpecified;
            }
            set {
                this.takenFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class Benefit {
        
        private int benefitIDField;
        
        private bool benefitIDFieldSpecified;
        
        private string benefitNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int BenefitID {
            get {
                return this.benefitIDField;
            }
            set {
                this.benefitIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BenefitIDSpecified {
            get {
                return this.benefitIDFieldSpecified;
            }
            set {
                this.benefitIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string BenefitName {
            get {
                return this.benefitNameField;
            }
            set {
                this.benefitNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class Punch {
        
        private bool dSTSinceLastPunchField;
        
        private bool dSTSinceLastPunchFieldSpecified;
        
        private Department departmentField;
        
        private string employeeGuidField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private string punchGuidField;
        
        private System.DateTime recordedOnField;
        
        private bool recordedOnFieldSpecified;
        
        private System.Nullable<System.DateTime> recordedOnUTCField;
        
        private bool recordedOnUTCFieldSpecified;
        
        private int supervisorOverrideIDField;
        
        private bool supervisorOverrideIDFieldSpecified;
        
        private string timeZoneField;
        
        private int transactionIDField;
        
        private bool transactionIDFieldSpecified;
        
        private TransactionType transactionTypeField;
        
        private System.DateTime uploadedOnField;
        
        private bool uploadedOnFieldSpecified;
        
        private short verifiedDirectionField;
        
        private bool verifiedDirectionFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool DSTSinceLastPunch {
            get {
                return this.dSTSinceLastPunchField;
            }
            set {
                this.dSTSinceLastPunchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DSTSinceLastPunchSpecified {
            get {
                return this.dSTSinceLastPunchFieldSpecified;
            }
            set {
                this.dSTSinceLastPunchFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Department Department {
            get {
                return this.departmentField;
            }
            set {
                this.departmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string EmployeeGuid {
            get {
                return this.employeeGuidField;
            }
            set {
                this.employeeGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int EmployeeID {
            get {
                return this.employeeIDField;
            }
            set {
                this.employeeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeIDSpecified {
            get {
                return this.employeeIDFieldSpecified;
            }
            set {
                this.employeeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PunchGuid {
            get {
                return this.punchGuidField;
            }
            set {
                this.punchGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime RecordedOn {
            get {
                return this.recordedOnField;
            }
            set {
                this.recordedOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordedOnSpecified {
            get {
                return this.recordedOnFieldSpecified;
            }
            set {
                this.recordedOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> RecordedOnUTC {
            get {
                return this.recordedOnUTCField;
            }
            set {
                this.recordedOnUTCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordedOnUTCSpecified {
            get {
                return this.recordedOnUTCFieldSpecified;
            }
            set {
                this.recordedOnUTCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int SupervisorOverrideID {
            get {
                return this.supervisorOverrideIDField;
            }
            set {
                this.supervisorOverrideIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupervisorOverrideIDSpecified {
            get {
                return this.supervisorOverrideIDFieldSpecified;
            }
            set {
                this.supervisorOverrideIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionIDSpecified {
            get {
                return this.transactionIDFieldSpecified;
            }
            set {
                this.transactionIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public TransactionType TransactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime UploadedOn {
            get {
                return this.uploadedOnField;
            }
            set {
                this.uploadedOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UploadedOnSpecified {
            get {
                return this.uploadedOnFieldSpecified;
            }
            set {
                this.uploadedOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public short VerifiedDirection {
            get {
                return this.verifiedDirectionField;
            }
            set {
                this.verifiedDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerifiedDirectionSpecified {
            get {
                return this.verifiedDirectionFieldSpecified;
            }
            set {
                this.verifiedDirectionFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class Department {
        
        private int departmentIDField;
        
        private bool departmentIDFieldSpecified;
        
        private string departmentNameField;
        
        private DepartmentTypeEnum departmentTypeField;
        
        private bool departmentTypeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int DepartmentID {
            get {
                return this.departmentIDField;
            }
            set {
                this.departmentIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartmentIDSpecified {
            get {
                return this.departmentIDFieldSpecified;
            }
            set {
                this.departmentIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string DepartmentName {
            get {
                return this.departmentNameField;
            }
            set {
                this.departmentNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DepartmentTypeEnum DepartmentType {
            get {
                return this.departmentTypeField;
            }
            set {
                this.departmentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartmentTypeSpecified {
            get {
                return this.departmentTypeFieldSpecified;
            }
            set {
                this.departmentTypeFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class TransactionType {
        
        private string transactionTypeDisplayField;
        
        private int transactionTypeIDField;
        
        private bool transactionTypeIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string TransactionTypeDisplay {
            get {
                return this.transactionTypeDisplayField;
            }
            set {
                this.transactionTypeDisplayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int TransactionTypeID {
            get {
                return this.transactionTypeIDField;
            }
            set {
                this.transactionTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionTypeIDSpecified {
            get {
                return this.transactionTypeIDFieldSpecified;
            }
            set {
                this.transactionTypeIDFieldSpecified = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class WorkedHours {
        
        private System.DateTime asOfField;
        
        private bool asOfFieldSpecified;
        
        private string employeeGuidField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private decimal hoursLastPeriodField;
        
        private bool hoursLastPeriodFieldSpecified;
        
        private decimal hoursThisPeriodField;
        
        private bool hoursThisPeriodFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime AsOf {
            get {
                return this.asOfField;
            }
            set {
                this.asOfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AsOfSpecified {
            get {
                return this.asOfFieldSpecified;
            }
            set {
                this.asOfFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EmployeeGuid {
            get {
                return this.employeeGuidField;
            }
            set {
                this.employeeGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int EmployeeID {
            get {
                return this.employeeIDField;
            }
            set {
                this.employeeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeIDSpecified {
            get {
                return this.employeeIDFieldSpecified;
            }
            set {
                this.employeeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal HoursLastPeriod {
            get {
                return this.hoursLastPeriodField;
            }
            set {
                this.hoursLastPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoursLastPeriodSpecified {
            get {
                return this.hoursLastPeriodFieldSpecified;
            }
            set {
                this.hoursLastPeriodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal HoursThisPeriod {
            get {
                return this.hoursThisPeriodField;
            }
            set {
                this.hoursThisPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoursThisPeriodSpecified {
            get {
                return this.hoursThisPeriodFieldSpecified;
            }
            set {
                this.hoursThisPeriodFieldSpecified = value;
            }
        }
    }
}
namespace PC600.WCF.V3 {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
        "ities")]
    [System.SerializableAttribute()]
    public class Company {
        
        private string address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private int companyIDField;
        
        private bool companyIDFieldSpecified;
        
        private string companyNameField;
        
        private string countryField;
        
        private string faxField;
        
        private string homepageField;
        
        private string licenseCodeField;
        
        private string phoneField;
        
        private string postalCodeField;
        
        private string stateField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int CompanyID {
            get {
                return this.companyIDField;
            }
            set {
                this.companyIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompanyIDSpecified {
            get {
                return this.companyIDFieldSpecified;
            }
            set {
                this.companyIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string Homepage {
            get {
                return this.homepageField;
            }
            set {
                this.homepageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string LicenseCode {
            get {
                return this.licenseCodeField;
            }
            set {
                this.licenseCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    [System.SerializableAttribute()]
    public class SyncFaceTemplatesResult : WCFResponseBase {
        
        private CTFace[] facesField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.CTFacePC600En" +
            "tity")]
        public CTFace[] Faces {
            get {
                return this.facesField;
            }
            set {
                this.facesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    [System.SerializableAttribute()]
    public class SyncFingerTemplatesResult : WCFResponseBase {
        
        private CTFinger[] fingersField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.CTFingerPC600" +
            "Entity")]
        public CTFinger[] Fingers {
            get {
                return this.fingersField;
            }
            set {
                this.fingersField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Service.V3.Responses")]
    [System.SerializableAttribute()]
    public class GetTerminalSystemInfoResult : WCFResponseBase {
        
        private SystemInfo terminalField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public SystemInfo Terminal {
            get {
                return this.terminalField;
            }
            set {
                this.terminalField = value;
            }
        }
    }
}
