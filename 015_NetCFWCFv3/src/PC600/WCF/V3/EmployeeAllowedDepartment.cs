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
public partial class EmployeeAllowedDepartment {
    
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
}
