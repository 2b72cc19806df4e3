namespace PC600.WCF.V3 {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.CTFingerPC600Entity"
        )]
    public class CTFinger {
        
        private System.DateTime createDateTimeField;

        private bool createDateTimeFieldSpecified;

        private int employeeIDField;

        private bool employeeIDFieldSpecified;

        private string fMDStringField;

        private int fingerIDField;

        private bool fingerIDFieldSpecified;

        private int flagsField;

        private bool flagsFieldSpecified;

        private string gUIDField;

        private System.DateTime lastUpdateDateTimeField;

        private bool lastUpdateDateTimeFieldSpecified;

        private int savedIndexField;

        private bool savedIndexFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime CreateDateTime {
            get {
                return this.createDateTimeField;
            }
            set {
                this.createDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreateDateTimeSpecified {
            get {
                return this.createDateTimeFieldSpecified;
            }
            set {
                this.createDateTimeFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string FMDString {
            get {
                return this.fMDStringField;
            }
            set {
                this.fMDStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int FingerID {
            get {
                return this.fingerIDField;
            }
            set {
                this.fingerIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FingerIDSpecified {
            get {
                return this.fingerIDFieldSpecified;
            }
            set {
                this.fingerIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlagsSpecified {
            get {
                return this.flagsFieldSpecified;
            }
            set {
                this.flagsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime LastUpdateDateTime {
            get {
                return this.lastUpdateDateTimeField;
            }
            set {
                this.lastUpdateDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdateDateTimeSpecified {
            get {
                return this.lastUpdateDateTimeFieldSpecified;
            }
            set {
                this.lastUpdateDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int SavedIndex {
            get {
                return this.savedIndexField;
            }
            set {
                this.savedIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SavedIndexSpecified {
            get {
                return this.savedIndexFieldSpecified;
            }
            set {
                this.savedIndexFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities"
        )]
    public class PayClass {
        
        private int idField;

        private bool idFieldSpecified;

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities"
        )]
    public class SupervisedEmployee {
        
        private string employeeGuidField;

        private string supervisorGuidField;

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
        public string SupervisorGuid {
            get {
                return this.supervisorGuidField;
            }
            set {
                this.supervisorGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities"
        )]
    public class SupervisorOverrideCode {
        
        private string supervisorOverrideCodeDisplayField;

        private int supervisorOverrideCodeIDField;

        private bool supervisorOverrideCodeIDFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string SupervisorOverrideCodeDisplay {
            get {
                return this.supervisorOverrideCodeDisplayField;
            }
            set {
                this.supervisorOverrideCodeDisplayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int SupervisorOverrideCodeID {
            get {
                return this.supervisorOverrideCodeIDField;
            }
            set {
                this.supervisorOverrideCodeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupervisorOverrideCodeIDSpecified {
            get {
                return this.supervisorOverrideCodeIDFieldSpecified;
            }
            set {
                this.supervisorOverrideCodeIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities"
        )]
    public class SystemInfo {
        
        private string adminPasswordField;

        private int amountDecimalsField;

        private bool amountDecimalsFieldSpecified;

        private int autoScrollIntervalField;

        private bool autoScrollIntervalFieldSpecified;

        private bool clock24HourField;

        private bool clock24HourFieldSpecified;

        private int communicationModeField;

        private bool communicationModeFieldSpecified;

        private bool dHCPEnabledField;

        private bool dHCPEnabledFieldSpecified;

        private bool dSTModeField;

        private bool dSTModeFieldSpecified;

        private string databaseVersionField;

        private int defaultHomeScreenField;

        private bool defaultHomeScreenFieldSpecified;

        private int defaultScreenTimeoutField;

        private bool defaultScreenTimeoutFieldSpecified;

        private string deviceSerialNumberField;

        private int doublePunchRestrictionTimeField;

        private bool doublePunchRestrictionTimeFieldSpecified;

        private int elevatedUserScreenTimeoutField;

        private bool elevatedUserScreenTimeoutFieldSpecified;

        private int fingerprintValidationThresholdField;

        private bool fingerprintValidationThresholdFieldSpecified;

        private string gatewayField;

        private int globalEnvironmentIDField;

        private bool globalEnvironmentIDFieldSpecified;

        private int hostDataCheckIntervalField;

        private bool hostDataCheckIntervalFieldSpecified;

        private string hostIPAddressField;

        private int hostTimeoutField;

        private bool hostTimeoutFieldSpecified;

        private string iPAddressField;

        private int idleMessageTimeoutField;

        private bool idleMessageTimeoutFieldSpecified;

        private int isAvailableTimeoutField;

        private bool isAvailableTimeoutFieldSpecified;

        private string languageCultureNameField;

        private int maxEmployeesField;

        private bool maxEmployeesFieldSpecified;

        private int maxPunchAgeField;

        private bool maxPunchAgeFieldSpecified;

        private string modelNumberField;

        private int powerSaveModeField;

        private bool powerSaveModeFieldSpecified;

        private int programMemoryThreshholdField;

        private bool programMemoryThreshholdFieldSpecified;

        private int relayModeField;

        private bool relayModeFieldSpecified;

        private string subnetField;

        private int supportedUserValidationTypesField;

        private bool supportedUserValidationTypesFieldSpecified;

        private int timeSyncModeField;

        private bool timeSyncModeFieldSpecified;

        private string timeZoneField;

        private bool useLiveResultModeField;

        private bool useLiveResultModeFieldSpecified;

        private bool useTipsField;

        private bool useTipsFieldSpecified;

        private bool useTransfersField;

        private bool useTransfersFieldSpecified;

        private int volumeField;

        private bool volumeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AdminPassword {
            get {
                return this.adminPasswordField;
            }
            set {
                this.adminPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int AmountDecimals {
            get {
                return this.amountDecimalsField;
            }
            set {
                this.amountDecimalsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountDecimalsSpecified {
            get {
                return this.amountDecimalsFieldSpecified;
            }
            set {
                this.amountDecimalsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int AutoScrollInterval {
            get {
                return this.autoScrollIntervalField;
            }
            set {
                this.autoScrollIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoScrollIntervalSpecified {
            get {
                return this.autoScrollIntervalFieldSpecified;
            }
            set {
                this.autoScrollIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Clock24Hour {
            get {
                return this.clock24HourField;
            }
            set {
                this.clock24HourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Clock24HourSpecified {
            get {
                return this.clock24HourFieldSpecified;
            }
            set {
                this.clock24HourFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int CommunicationMode {
            get {
                return this.communicationModeField;
            }
            set {
                this.communicationModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommunicationModeSpecified {
            get {
                return this.communicationModeFieldSpecified;
            }
            set {
                this.communicationModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool DHCPEnabled {
            get {
                return this.dHCPEnabledField;
            }
            set {
                this.dHCPEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DHCPEnabledSpecified {
            get {
                return this.dHCPEnabledFieldSpecified;
            }
            set {
                this.dHCPEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool DSTMode {
            get {
                return this.dSTModeField;
            }
            set {
                this.dSTModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DSTModeSpecified {
            get {
                return this.dSTModeFieldSpecified;
            }
            set {
                this.dSTModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string DatabaseVersion {
            get {
                return this.databaseVersionField;
            }
            set {
                this.databaseVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int DefaultHomeScreen {
            get {
                return this.defaultHomeScreenField;
            }
            set {
                this.defaultHomeScreenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultHomeScreenSpecified {
            get {
                return this.defaultHomeScreenFieldSpecified;
            }
            set {
                this.defaultHomeScreenFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int DefaultScreenTimeout {
            get {
                return this.defaultScreenTimeoutField;
            }
            set {
                this.defaultScreenTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultScreenTimeoutSpecified {
            get {
                return this.defaultScreenTimeoutFieldSpecified;
            }
            set {
                this.defaultScreenTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string DeviceSerialNumber {
            get {
                return this.deviceSerialNumberField;
            }
            set {
                this.deviceSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int DoublePunchRestrictionTime {
            get {
                return this.doublePunchRestrictionTimeField;
            }
            set {
                this.doublePunchRestrictionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoublePunchRestrictionTimeSpecified {
            get {
                return this.doublePunchRestrictionTimeFieldSpecified;
            }
            set {
                this.doublePunchRestrictionTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int ElevatedUserScreenTimeout {
            get {
                return this.elevatedUserScreenTimeoutField;
            }
            set {
                this.elevatedUserScreenTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ElevatedUserScreenTimeoutSpecified {
            get {
                return this.elevatedUserScreenTimeoutFieldSpecified;
            }
            set {
                this.elevatedUserScreenTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int FingerprintValidationThreshold {
            get {
                return this.fingerprintValidationThresholdField;
            }
            set {
                this.fingerprintValidationThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FingerprintValidationThresholdSpecified {
            get {
                return this.fingerprintValidationThresholdFieldSpecified;
            }
            set {
                this.fingerprintValidationThresholdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string Gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int GlobalEnvironmentID {
            get {
                return this.globalEnvironmentIDField;
            }
            set {
                this.globalEnvironmentIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlobalEnvironmentIDSpecified {
            get {
                return this.globalEnvironmentIDFieldSpecified;
            }
            set {
                this.globalEnvironmentIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int HostDataCheckInterval {
            get {
                return this.hostDataCheckIntervalField;
            }
            set {
                this.hostDataCheckIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HostDataCheckIntervalSpecified {
            get {
                return this.hostDataCheckIntervalFieldSpecified;
            }
            set {
                this.hostDataCheckIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string HostIPAddress {
            get {
                return this.hostIPAddressField;
            }
            set {
                this.hostIPAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int HostTimeout {
            get {
                return this.hostTimeoutField;
            }
            set {
                this.hostTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HostTimeoutSpecified {
            get {
                return this.hostTimeoutFieldSpecified;
            }
            set {
                this.hostTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int IdleMessageTimeout {
            get {
                return this.idleMessageTimeoutField;
            }
            set {
                this.idleMessageTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdleMessageTimeoutSpecified {
            get {
                return this.idleMessageTimeoutFieldSpecified;
            }
            set {
                this.idleMessageTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int IsAvailableTimeout {
            get {
                return this.isAvailableTimeoutField;
            }
            set {
                this.isAvailableTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAvailableTimeoutSpecified {
            get {
                return this.isAvailableTimeoutFieldSpecified;
            }
            set {
                this.isAvailableTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string LanguageCultureName {
            get {
                return this.languageCultureNameField;
            }
            set {
                this.languageCultureNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public int MaxEmployees {
            get {
                return this.maxEmployeesField;
            }
            set {
                this.maxEmployeesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxEmployeesSpecified {
            get {
                return this.maxEmployeesFieldSpecified;
            }
            set {
                this.maxEmployeesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int MaxPunchAge {
            get {
                return this.maxPunchAgeField;
            }
            set {
                this.maxPunchAgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxPunchAgeSpecified {
            get {
                return this.maxPunchAgeFieldSpecified;
            }
            set {
                this.maxPunchAgeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                this.modelNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public int PowerSaveMode {
            get {
                return this.powerSaveModeField;
            }
            set {
                this.powerSaveModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PowerSaveModeSpecified {
            get {
                return this.powerSaveModeFieldSpecified;
            }
            set {
                this.powerSaveModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public int ProgramMemoryThreshhold {
            get {
                return this.programMemoryThreshholdField;
            }
            set {
                this.programMemoryThreshholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgramMemoryThreshholdSpecified {
            get {
                return this.programMemoryThreshholdFieldSpecified;
            }
            set {
                this.programMemoryThreshholdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public int RelayMode {
            get {
                return this.relayModeField;
            }
            set {
                this.relayModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelayModeSpecified {
            get {
                return this.relayModeFieldSpecified;
            }
            set {
                this.relayModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=29)]
        public string Subnet {
            get {
                return this.subnetField;
            }
            set {
                this.subnetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public int SupportedUserValidationTypes {
            get {
                return this.supportedUserValidationTypesField;
            }
            set {
                this.supportedUserValidationTypesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportedUserValidationTypesSpecified {
            get {
                return this.supportedUserValidationTypesFieldSpecified;
            }
            set {
                this.supportedUserValidationTypesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public int TimeSyncMode {
            get {
                return this.timeSyncModeField;
            }
            set {
                this.timeSyncModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeSyncModeSpecified {
            get {
                return this.timeSyncModeFieldSpecified;
            }
            set {
                this.timeSyncModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=32)]
        public string TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public bool UseLiveResultMode {
            get {
                return this.useLiveResultModeField;
            }
            set {
                this.useLiveResultModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseLiveResultModeSpecified {
            get {
                return this.useLiveResultModeFieldSpecified;
            }
            set {
                this.useLiveResultModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public bool UseTips {
            get {
                return this.useTipsField;
            }
            set {
                this.useTipsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseTipsSpecified {
            get {
                return this.useTipsFieldSpecified;
            }
            set {
                this.useTipsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public bool UseTransfers {
            get {
                return this.useTransfersField;
            }
            set {
                this.useTransfersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseTransfersSpecified {
            get {
                return this.useTransfersFieldSpecified;
            }
            set {
                this.useTransfersFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public int Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumeSpecified {
            get {
                return this.volumeFieldSpecified;
            }
            set {
                this.volumeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities"
        )]
    public class Tip {
        
        private decimal amountField;

        private bool amountFieldSpecified;

        private string employeeGuidField;

        private int employeeIDField;

        private bool employeeIDFieldSpecified;

        private System.DateTime recordedOnField;

        private bool recordedOnFieldSpecified;

        private int tipCodeField;

        private bool tipCodeFieldSpecified;

        private string tipGuidField;

        private int transactionIDField;

        private bool transactionIDFieldSpecified;

        private System.DateTime uploadedOnField;

        private bool uploadedOnFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountSpecified {
            get {
                return this.amountFieldSpecified;
            }
            set {
                this.amountFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int TipCode {
            get {
                return this.tipCodeField;
            }
            set {
                this.tipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipCodeSpecified {
            get {
                return this.tipCodeFieldSpecified;
            }
            set {
                this.tipCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string TipGuid {
            get {
                return this.tipGuidField;
            }
            set {
                this.tipGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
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
    }
}
