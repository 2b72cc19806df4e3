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
public partial class Message {
    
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
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntit" +
    "ies")]
public partial class Lockout {
    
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

}
