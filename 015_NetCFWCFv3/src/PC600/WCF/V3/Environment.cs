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
public partial class Environment {
    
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
}
