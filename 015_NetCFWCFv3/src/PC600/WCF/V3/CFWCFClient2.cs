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
public partial class EmployeeType {
    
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
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntit" +
    "ies")]
public partial class EmployeeClass {
    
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
}
