namespace PC600.WCF.Legacy {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600Terminal" +
        "Entities")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
}
