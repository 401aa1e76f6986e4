namespace Zalrivex.Skyline.CostManager.PricingService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CustomOptionTitle {
        
        private string elementTypeField;
        
        private string titleField;
        
        private string controlTypeField;
        
        /// <remarks/>
        public string ElementType {
            get {
                return this.elementTypeField;
            }
            set {
                this.elementTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string ControlType {
            get {
                return this.controlTypeField;
            }
            set {
                this.controlTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProductCost {
        
        private System.Guid pricingProductIdField;
        
        private string nameField;
        
        private bool calculatedPriceField;
        
        private bool fixedPriceField;
        
        private decimal priceEachField;
        
        private double markupField;
        
        private double taxRateField;
        
        /// <remarks/>
        public System.Guid PricingProductId {
            get {
                return this.pricingProductIdField;
            }
            set {
                this.pricingProductIdField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public bool CalculatedPrice {
            get {
                return this.calculatedPriceField;
            }
            set {
                this.calculatedPriceField = value;
            }
        }
        
        /// <remarks/>
        public bool FixedPrice {
            get {
                return this.fixedPriceField;
            }
            set {
                this.fixedPriceField = value;
            }
        }
        
        /// <remarks/>
        public decimal PriceEach {
            get {
                return this.priceEachField;
            }
            set {
                this.priceEachField = value;
            }
        }
        
        /// <remarks/>
        public double Markup {
            get {
                return this.markupField;
            }
            set {
                this.markupField = value;
            }
        }
        
        /// <remarks/>
        public double TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MediaCosting {
        
        private System.Guid pricingMediaIdField;
        
        private System.Guid controlItemIdField;
        
        private int qtyFromField;
        
        private int qtyToField;
        
        private string nameField;
        
        private decimal colourSingleSidedField;
        
        private decimal colourDoubleSidedField;
        
        private decimal monoSingleSidedField;
        
        private decimal monoDoubleSidedField;
        
        private decimal mediaCostField;
        
        private decimal laminatingCostField;
        
        /// <remarks/>
        public System.Guid PricingMediaId {
            get {
                return this.pricingMediaIdField;
            }
            set {
                this.pricingMediaIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ControlItemId {
            get {
                return this.controlItemIdField;
            }
            set {
                this.controlItemIdField = value;
            }
        }
        
        /// <remarks/>
        public int QtyFrom {
            get {
                return this.qtyFromField;
            }
            set {
                this.qtyFromField = value;
            }
        }
        
        /// <remarks/>
        public int QtyTo {
            get {
                return this.qtyToField;
            }
            set {
                this.qtyToField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public decimal ColourSingleSided {
            get {
                return this.colourSingleSidedField;
            }
            set {
                this.colourSingleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal ColourDoubleSided {
            get {
                return this.colourDoubleSidedField;
            }
            set {
                this.colourDoubleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal MonoSingleSided {
            get {
                return this.monoSingleSidedField;
            }
            set {
                this.monoSingleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal MonoDoubleSided {
            get {
                return this.monoDoubleSidedField;
            }
            set {
                this.monoDoubleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal MediaCost {
            get {
                return this.mediaCostField;
            }
            set {
                this.mediaCostField = value;
            }
        }
        
        /// <remarks/>
        public decimal LaminatingCost {
            get {
                return this.laminatingCostField;
            }
            set {
                this.laminatingCostField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OptionCost {
        
        private System.Guid pricingOptionIdField;
        
        private System.Guid elementIdField;
        
        private System.Guid portalIdField;
        
        private string nameField;

        private string valueField;
        
        private string typeField;
        
        private decimal priceField;
        
        private int orderField;
        
        private System.Nullable<int> qtyFromField;
        
        private System.Nullable<int> qtyToField;
        
        /// <remarks/>
        public System.Guid PricingOptionId {
            get {
                return this.pricingOptionIdField;
            }
            set {
                this.pricingOptionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ElementId {
            get {
                return this.elementIdField;
            }
            set {
                this.elementIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid PortalId {
            get {
                return this.portalIdField;
            }
            set {
                this.portalIdField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> QtyFrom {
            get {
                return this.qtyFromField;
            }
            set {
                this.qtyFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> QtyTo {
            get {
                return this.qtyToField;
            }
            set {
                this.qtyToField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PricingOptions {
        
        private System.Guid pricingOptionIdField;
        
        private System.Guid elementIdField;
        
        private System.Nullable<System.Guid> portalIdField;
        
        private string nameField;

        private string valueField;
        
        private string typeField;
        
        private decimal priceField;
        
        private System.Nullable<int> orderField;
        
        private System.Nullable<int> qtyFromField;
        
        private System.Nullable<int> qtyToField;
        
        /// <remarks/>
        public System.Guid PricingOptionId {
            get {
                return this.pricingOptionIdField;
            }
            set {
                this.pricingOptionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ElementId {
            get {
                return this.elementIdField;
            }
            set {
                this.elementIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> PortalId {
            get {
                return this.portalIdField;
            }
            set {
                this.portalIdField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> QtyFrom {
            get {
                return this.qtyFromField;
            }
            set {
                this.qtyFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> QtyTo {
            get {
                return this.qtyToField;
            }
            set {
                this.qtyToField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PricingMedia {
        
        private System.Guid pricingMediaIdField;
        
        private System.Guid controlItemIdField;
        
        private System.Nullable<System.Guid> portalIdField;
        
        private string nameField;
        
        private int qtyFromField;
        
        private int qtyToField;
        
        private decimal colourSingleSidedField;
        
        private decimal colourDoubleSidedField;
        
        private decimal monoSingleSidedField;
        
        private decimal monoDoubleSidedField;
        
        private decimal mediaCostField;
        
        private decimal laminatingCostField;
        
        private int printerTypeField;
        
        /// <remarks/>
        public System.Guid PricingMediaId {
            get {
                return this.pricingMediaIdField;
            }
            set {
                this.pricingMediaIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ControlItemId {
            get {
                return this.controlItemIdField;
            }
            set {
                this.controlItemIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> PortalId {
            get {
                return this.portalIdField;
            }
            set {
                this.portalIdField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int QtyFrom {
            get {
                return this.qtyFromField;
            }
            set {
                this.qtyFromField = value;
            }
        }
        
        /// <remarks/>
        public int QtyTo {
            get {
                return this.qtyToField;
            }
            set {
                this.qtyToField = value;
            }
        }
        
        /// <remarks/>
        public decimal ColourSingleSided {
            get {
                return this.colourSingleSidedField;
            }
            set {
                this.colourSingleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal ColourDoubleSided {
            get {
                return this.colourDoubleSidedField;
            }
            set {
                this.colourDoubleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal MonoSingleSided {
            get {
                return this.monoSingleSidedField;
            }
            set {
                this.monoSingleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal MonoDoubleSided {
            get {
                return this.monoDoubleSidedField;
            }
            set {
                this.monoDoubleSidedField = value;
            }
        }
        
        /// <remarks/>
        public decimal MediaCost {
            get {
                return this.mediaCostField;
            }
            set {
                this.mediaCostField = value;
            }
        }
        
        /// <remarks/>
        public decimal LaminatingCost {
            get {
                return this.laminatingCostField;
            }
            set {
                this.laminatingCostField = value;
            }
        }
        
        /// <remarks/>
        public int PrinterType {
            get {
                return this.printerTypeField;
            }
            set {
                this.printerTypeField = value;
            }
        }
    }
}
