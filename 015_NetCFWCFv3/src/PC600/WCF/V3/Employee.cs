using System;
using System.Xml.Serialization;

namespace PC600.WCF.V3
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntit" +
    "ies")]
public partial class Employee {
    
    private bool allowAccessField;
    
    private bool allowAccessFieldSpecified;
    
    private string badgeNumberField;
    
    private decimal basePayField;
    
    private bool basePayFieldSpecified;
    
    private System.DateTime dateOfHireField;
    
    private bool dateOfHireFieldSpecified;
    
    private int departmentIDField;
    
    private bool departmentIDFieldSpecified;
    
    private int employeeClassIDField;
    
    private bool employeeClassIDFieldSpecified;
    
    private string employeeGuidField;
    
    private int employeeIDField;
    
    private bool employeeIDFieldSpecified;
    
    private string employeeNumberField;
    
    private string employeePINField;
    
    private EmployeeStatus employeeStatusField;
    
    private bool employeeStatusFieldSpecified;
    
    private int employeeTypeIDField;
    
    private bool employeeTypeIDFieldSpecified;
    
    private System.Nullable<int> environmentIDField;
    
    private bool environmentIDFieldSpecified;
    
    private int fingerprintValidationThresholdField;
    
    private bool fingerprintValidationThresholdFieldSpecified;
    
    private string firstNameField;
    
    private string lastNameField;
    
    private int middleInitialField;
    
    private bool middleInitialFieldSpecified;
    
    private bool overrideNextPunchField;
    
    private bool overrideNextPunchFieldSpecified;
    
    private int payClassIDField;
    
    private bool payClassIDFieldSpecified;
    
    private int punchStatusField;
    
    private bool punchStatusFieldSpecified;
    
    private UserValidationTypes supportedUserValidationTypesField;
    
    private bool supportedUserValidationTypesFieldSpecified;
    
    private System.DateTime updateDateTimeField;
    
    private bool updateDateTimeFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public bool AllowAccess {
        get {
            return this.allowAccessField;
        }
        set {
            this.allowAccessField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AllowAccessSpecified {
        get {
            return this.allowAccessFieldSpecified;
        }
        set {
            this.allowAccessFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
    public string BadgeNumber {
        get {
            return this.badgeNumberField;
        }
        set {
            this.badgeNumberField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public decimal BasePay {
        get {
            return this.basePayField;
        }
        set {
            this.basePayField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool BasePaySpecified {
        get {
            return this.basePayFieldSpecified;
        }
        set {
            this.basePayFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public System.DateTime DateOfHire {
        get {
            return this.dateOfHireField;
        }
        set {
            this.dateOfHireField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DateOfHireSpecified {
        get {
            return this.dateOfHireFieldSpecified;
        }
        set {
            this.dateOfHireFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
    
    [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
    
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public string EmployeeGuid {
        get {
            return this.employeeGuidField;
        }
        set {
            this.employeeGuidField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=7)]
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
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
    public string EmployeeNumber {
        get {
            return this.employeeNumberField;
        }
        set {
            this.employeeNumberField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
    public string EmployeePIN {
        get {
            return this.employeePINField;
        }
        set {
            this.employeePINField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=10)]
    public EmployeeStatus EmployeeStatus {
        get {
            return this.employeeStatusField;
        }
        set {
            this.employeeStatusField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EmployeeStatusSpecified {
        get {
            return this.employeeStatusFieldSpecified;
        }
        set {
            this.employeeStatusFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
    public System.Nullable<int> EnvironmentID {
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
    public string FirstName {
        get {
            return this.firstNameField;
        }
        set {
            this.firstNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
    public string LastName {
        get {
            return this.lastNameField;
        }
        set {
            this.lastNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=16)]
    public int MiddleInitial {
        get {
            return this.middleInitialField;
        }
        set {
            this.middleInitialField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MiddleInitialSpecified {
        get {
            return this.middleInitialFieldSpecified;
        }
        set {
            this.middleInitialFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=17)]
    public bool OverrideNextPunch {
        get {
            return this.overrideNextPunchField;
        }
        set {
            this.overrideNextPunchField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool OverrideNextPunchSpecified {
        get {
            return this.overrideNextPunchFieldSpecified;
        }
        set {
            this.overrideNextPunchFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=18)]
    public int PayClassID {
        get {
            return this.payClassIDField;
        }
        set {
            this.payClassIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PayClassIDSpecified {
        get {
            return this.payClassIDFieldSpecified;
        }
        set {
            this.payClassIDFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=19)]
    public int PunchStatus {
        get {
            return this.punchStatusField;
        }
        set {
            this.punchStatusField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PunchStatusSpecified {
        get {
            return this.punchStatusFieldSpecified;
        }
        set {
            this.punchStatusFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=20)]
    public UserValidationTypes SupportedUserValidationTypes {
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
    
    [System.Xml.Serialization.XmlElementAttribute(Order=21)]
    public System.DateTime UpdateDateTime {
        get {
            return this.updateDateTimeField;
        }
        set {
            this.updateDateTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool UpdateDateTimeSpecified {
        get {
            return this.updateDateTimeFieldSpecified;
        }
        set {
            this.updateDateTimeFieldSpecified = value;
        }
    }
}
}
