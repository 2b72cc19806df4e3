namespace Ralnenex.Windows.Service.Client.PC600.Legacy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MessageRange {
        
        private int audioCueIDField;
        
        private bool audioCueIDFieldSpecified;
        
        private int environmentIDField;
        
        private bool environmentIDFieldSpecified;
        
        private string messageField;
        
        private int messageRangeIDField;
        
        private bool messageRangeIDFieldSpecified;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime stopTimeField;
        
        private bool stopTimeFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int EnvironmentID {
            get {
                return this.environmentIDField;
            }
            set {
                this.environmentIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvironmentIDSpecified {
            get {
                return this.environmentIDFieldSpecified;
            }
            set {
                this.environmentIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int MessageRangeID {
            get {
                return this.messageRangeIDField;
            }
            set {
                this.messageRangeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageRangeIDSpecified {
            get {
                return this.messageRangeIDFieldSpecified;
            }
            set {
                this.messageRangeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime StopTime {
            get {
                return this.stopTimeField;
            }
            set {
                this.stopTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StopTimeSpecified {
            get {
                return this.stopTimeFieldSpecified;
            }
            set {
                this.stopTimeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Message {
        
        private int messageIDField;
        
        private bool messageIDFieldSpecified;
        
        private string messageTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int MessageID {
            get {
                return this.messageIDField;
            }
            set {
                this.messageIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageIDSpecified {
            get {
                return this.messageIDFieldSpecified;
            }
            set {
                this.messageIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string MessageText {
            get {
                return this.messageTextField;
            }
            set {
                this.messageTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Lockout {
        
        private string employeeGuidField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private System.DateTime lockoutDateField;
        
        private bool lockoutDateFieldSpecified;
        
        private int lockoutIDField;
        
        private bool lockoutIDFieldSpecified;
        
        private System.DateTime lockoutTimeField;
        
        private bool lockoutTimeFieldSpecified;
        
        private LockoutType lockoutTypeField;
        
        private bool lockoutTypeFieldSpecified;
        
        private System.DateTime scheduledTimeField;
        
        private bool scheduledTimeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string EmployeeGuid {
            get {
                return this.employeeGuidField;
            }
            set {
                this.employeeGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime LockoutDate {
            get {
                return this.lockoutDateField;
            }
            set {
                this.lockoutDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LockoutDateSpecified {
            get {
                return this.lockoutDateFieldSpecified;
            }
            set {
                this.lockoutDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int LockoutID {
            get {
                return this.lockoutIDField;
            }
            set {
                this.lockoutIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LockoutIDSpecified {
            get {
                return this.lockoutIDFieldSpecified;
            }
            set {
                this.lockoutIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime LockoutTime {
            get {
                return this.lockoutTimeField;
            }
            set {
                this.lockoutTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LockoutTimeSpecified {
            get {
                return this.lockoutTimeFieldSpecified;
            }
            set {
                this.lockoutTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public LockoutType LockoutType {
            get {
                return this.lockoutTypeField;
            }
            set {
                this.lockoutTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LockoutTypeSpecified {
            get {
                return this.lockoutTypeFieldSpecified;
            }
            set {
                this.lockoutTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime ScheduledTime {
            get {
                return this.scheduledTimeField;
            }
            set {
                this.scheduledTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScheduledTimeSpecified {
            get {
                return this.scheduledTimeFieldSpecified;
            }
            set {
                this.scheduledTimeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FingerprintTemplate {
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private int fingerID1Field;
        
        private bool fingerID1FieldSpecified;
        
        private int fingerID2Field;
        
        private bool fingerID2FieldSpecified;
        
        private byte[] printData1Field;
        
        private byte[] printData2Field;
        
        private System.DateTime storedOnField;
        
        private bool storedOnFieldSpecified;
        
        private int templateIDField;
        
        private bool templateIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int FingerID1 {
            get {
                return this.fingerID1Field;
            }
            set {
                this.fingerID1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FingerID1Specified {
            get {
                return this.fingerID1FieldSpecified;
            }
            set {
                this.fingerID1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int FingerID2 {
            get {
                return this.fingerID2Field;
            }
            set {
                this.fingerID2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FingerID2Specified {
            get {
                return this.fingerID2FieldSpecified;
            }
            set {
                this.fingerID2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=3)]
        public byte[] PrintData1 {
            get {
                return this.printData1Field;
            }
            set {
                this.printData1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=4)]
        public byte[] PrintData2 {
            get {
                return this.printData2Field;
            }
            set {
                this.printData2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime StoredOn {
            get {
                return this.storedOnField;
            }
            set {
                this.storedOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoredOnSpecified {
            get {
                return this.storedOnFieldSpecified;
            }
            set {
                this.storedOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int TemplateID {
            get {
                return this.templateIDField;
            }
            set {
                this.templateIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateIDSpecified {
            get {
                return this.templateIDFieldSpecified;
            }
            set {
                this.templateIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EnvironmentMessageRange {
        
        private int environmentIDField;
        
        private bool environmentIDFieldSpecified;
        
        private int messageRangeIDField;
        
        private bool messageRangeIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EnvironmentID {
            get {
                return this.environmentIDField;
            }
            set {
                this.environmentIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvironmentIDSpecified {
            get {
                return this.environmentIDFieldSpecified;
            }
            set {
                this.environmentIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int MessageRangeID {
            get {
                return this.messageRangeIDField;
            }
            set {
                this.messageRangeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MessageRangeIDSpecified {
            get {
                return this.messageRangeIDFieldSpecified;
            }
            set {
                this.messageRangeIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Environment {
        
        private int environmentIDField;
        
        private bool environmentIDFieldSpecified;
        
        private int inAudioCueIDField;
        
        private bool inAudioCueIDFieldSpecified;
        
        private string inMessageField;
        
        private string languageCultureNameField;
        
        private int outAudioCueIDField;
        
        private bool outAudioCueIDFieldSpecified;
        
        private string outMessageField;
        
        private bool useRangesField;
        
        private bool useRangesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EnvironmentID {
            get {
                return this.environmentIDField;
            }
            set {
                this.environmentIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnvironmentIDSpecified {
            get {
                return this.environmentIDFieldSpecified;
            }
            set {
                this.environmentIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int InAudioCueID {
            get {
                return this.inAudioCueIDField;
            }
            set {
                this.inAudioCueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InAudioCueIDSpecified {
            get {
                return this.inAudioCueIDFieldSpecified;
            }
            set {
                this.inAudioCueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string InMessage {
            get {
                return this.inMessageField;
            }
            set {
                this.inMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string LanguageCultureName {
            get {
                return this.languageCultureNameField;
            }
            set {
                this.languageCultureNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int OutAudioCueID {
            get {
                return this.outAudioCueIDField;
            }
            set {
                this.outAudioCueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutAudioCueIDSpecified {
            get {
                return this.outAudioCueIDFieldSpecified;
            }
            set {
                this.outAudioCueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string OutMessage {
            get {
                return this.outMessageField;
            }
            set {
                this.outMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool UseRanges {
            get {
                return this.useRangesField;
            }
            set {
                this.useRangesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseRangesSpecified {
            get {
                return this.useRangesFieldSpecified;
            }
            set {
                this.useRangesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EmployeeType {
        
        private int employeeTypeIDField;
        
        private bool employeeTypeIDFieldSpecified;
        
        private string employeeTypeNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EmployeeTypeID {
            get {
                return this.employeeTypeIDField;
            }
            set {
                this.employeeTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeTypeIDSpecified {
            get {
                return this.employeeTypeIDFieldSpecified;
            }
            set {
                this.employeeTypeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string EmployeeTypeName {
            get {
                return this.employeeTypeNameField;
            }
            set {
                this.employeeTypeNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EmployeeClass {
        
        private int employeeClassIDField;
        
        private bool employeeClassIDFieldSpecified;
        
        private string employeeClassNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EmployeeClassID {
            get {
                return this.employeeClassIDField;
            }
            set {
                this.employeeClassIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeClassIDSpecified {
            get {
                return this.employeeClassIDFieldSpecified;
            }
            set {
                this.employeeClassIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string EmployeeClassName {
            get {
                return this.employeeClassNameField;
            }
            set {
                this.employeeClassNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EmployeeAllowedDepartment {
        
        private int departmentIDField;
        
        private bool departmentIDFieldSpecified;
        
        private string employeeGuidField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DayOfWeekObj {
        
        private string dayOfWeekDisplayField;
        
        private int dayOfWeekIDField;
        
        private bool dayOfWeekIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string DayOfWeekDisplay {
            get {
                return this.dayOfWeekDisplayField;
            }
            set {
                this.dayOfWeekDisplayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int DayOfWeekID {
            get {
                return this.dayOfWeekIDField;
            }
            set {
                this.dayOfWeekIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DayOfWeekIDSpecified {
            get {
                return this.dayOfWeekIDFieldSpecified;
            }
            set {
                this.dayOfWeekIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
}
