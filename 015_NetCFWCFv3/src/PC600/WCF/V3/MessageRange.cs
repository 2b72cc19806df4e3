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
public partial class MessageRange {
    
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
}
