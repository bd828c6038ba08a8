namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator.XMLTagData {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class FlowingConditions {
        
        private FlowingConditionsInputs inputsField;
        
        private string versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public FlowingConditionsInputs Inputs {
            get {
                return this.inputsField;
            }
            set {
                this.inputsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class FlowingConditionsInputs {
        
        private double pinField;
        
        private double tinField;
        
        private double oilRateField;
        
        private double waterRateField;
        
        private double gasRateField;
        
        private double h2SField;
        
        private double n2Field;
        
        private double cO2Field;
        
        private double injGasRateField;
        
        private double injH2SField;
        
        private double injN2Field;
        
        private double injCO2Field;
        
        private double watSalField;
        
        private double gasGravField;
        
        private double injGasGravField;
        
        private double oilAPIField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double Pin {
            get {
                return this.pinField;
            }
            set {
                this.pinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double Tin {
            get {
                return this.tinField;
            }
            set {
                this.tinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double OilRate {
            get {
                return this.oilRateField;
            }
            set {
                this.oilRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double WaterRate {
            get {
                return this.waterRateField;
            }
            set {
                this.waterRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double GasRate {
            get {
                return this.gasRateField;
            }
            set {
                this.gasRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double H2S {
            get {
                return this.h2SField;
            }
            set {
                this.h2SField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double N2 {
            get {
                return this.n2Field;
            }
            set {
                this.n2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public double CO2 {
            get {
                return this.cO2Field;
            }
            set {
                this.cO2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public double InjGasRate {
            get {
                return this.injGasRateField;
            }
            set {
                this.injGasRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double InjH2S {
            get {
                return this.injH2SField;
            }
            set {
                this.injH2SField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public double InjN2 {
            get {
                return this.injN2Field;
            }
            set {
                this.injN2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public double InjCO2 {
            get {
                return this.injCO2Field;
            }
            set {
                this.injCO2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public double WatSal {
            get {
                return this.watSalField;
            }
            set {
                this.watSalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public double GasGrav {
            get {
                return this.gasGravField;
            }
            set {
                this.gasGravField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public double InjGasGrav {
            get {
                return this.injGasGravField;
            }
            set {
                this.injGasGravField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public double OilAPI {
            get {
                return this.oilAPIField;
            }
            set {
                this.oilAPIField = value;
            }
        }
    }
}
