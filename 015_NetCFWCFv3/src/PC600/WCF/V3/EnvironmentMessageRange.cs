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
public partial class EnvironmentMessageRange {
    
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
}
