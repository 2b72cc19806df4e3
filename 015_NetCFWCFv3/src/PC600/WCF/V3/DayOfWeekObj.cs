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
public partial class DayOfWeekObj {
    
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
}
