namespace PC600.WCF.Legacy {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600Terminal" +
        "Entities")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
}
