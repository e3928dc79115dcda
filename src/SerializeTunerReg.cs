#pragma warning disable 1591

using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    [System.Xml.Serialization.XmlRootAttribute("Register", Namespace="http://schemas.register-map.example/NXPFE/V4", IsNullable=false)]
    public partial class RegisterType {
        
        private IndirectLoadType indirectLoadField;
        
        private RegisterBitFieldType[] bitFieldField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string offsetInBytesField;
        
        private byte widthInBitsField;
        
        private bool widthInBitsFieldSpecified;
        
        private BaseAccessType accessField;
        
        private string valueField;
        
        private string defaultValueField;
        
        private string attributesField;
        
        private string allowedValuesField;
        
        public RegisterType() {
            this.valueField = "H00";
            this.defaultValueField = "H00";
            this.attributesField = "COMPANY_INTERNAL|LITTLE_ENDIAN|LSB_FIRST";
        }
        
        /// <remarks/>
        public IndirectLoadType IndirectLoad {
            get {
                return this.indirectLoadField;
            }
            set {
                this.indirectLoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BitField")]
        public RegisterBitFieldType[] BitField {
            get {
                return this.bitFieldField;
            }
            set {
                this.bitFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OffsetInBytes {
            get {
                return this.offsetInBytesField;
            }
            set {
                this.offsetInBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte WidthInBits {
            get {
                return this.widthInBitsField;
            }
            set {
                this.widthInBitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WidthInBitsSpecified {
            get {
                return this.widthInBitsFieldSpecified;
            }
            set {
                this.widthInBitsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BaseAccessType Access {
            get {
                return this.accessField;
            }
            set {
                this.accessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("H00")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("H00")]
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("COMPANY_INTERNAL|LITTLE_ENDIAN|LSB_FIRST")]
        public string Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AllowedValues {
            get {
                return this.allowedValuesField;
            }
            set {
                this.allowedValuesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class IndirectLoadType {
        
        private string pathField;
        
        private string overriderNameField;
        
        public IndirectLoadType() {
            this.pathField = "NONE";
            this.overriderNameField = "NONE";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("NONE")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("NONE")]
        public string OverriderName {
            get {
                return this.overriderNameField;
            }
            set {
                this.overriderNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class I2CBusPageAccessType {
        
        private string baseAddressMaskField;
        
        private string baseAddressRightShiftPostMaskField;
        
        private string pageRegisterSubAddressWriteField;
        
        private string pageRegisterSubAddressReadField;
        
        public I2CBusPageAccessType() {
            this.baseAddressMaskField = "H0000FF00";
            this.baseAddressRightShiftPostMaskField = "S8";
            this.pageRegisterSubAddressWriteField = "HFF";
            this.pageRegisterSubAddressReadField = "HF7";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("H0000FF00")]
        public string BaseAddressMask {
            get {
                return this.baseAddressMaskField;
            }
            set {
                this.baseAddressMaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("S8")]
        public string BaseAddressRightShiftPostMask {
            get {
                return this.baseAddressRightShiftPostMaskField;
            }
            set {
                this.baseAddressRightShiftPostMaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("HFF")]
        public string PageRegisterSubAddressWrite {
            get {
                return this.pageRegisterSubAddressWriteField;
            }
            set {
                this.pageRegisterSubAddressWriteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("HF7")]
        public string PageRegisterSubAddressRead {
            get {
                return this.pageRegisterSubAddressReadField;
            }
            set {
                this.pageRegisterSubAddressReadField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class BitListType {
        
        private string nameField;
        
        private string value0_DescriptionField;
        
        private string value1_DescriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value0_Description {
            get {
                return this.value0_DescriptionField;
            }
            set {
                this.value0_DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value1_Description {
            get {
                return this.value1_DescriptionField;
            }
            set {
                this.value1_DescriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class NumericListType {
        
        private IndirectLoadType indirectLoadField;
        
        private string nameField;
        
        private string minField;
        
        private string maxField;
        
        private string a0Field;
        
        private string a1Field;
        
        private string a2Field;
        
        private string a3Field;
        
        private string descriptionField;
        
        /// <remarks/>
        public IndirectLoadType IndirectLoad {
            get {
                return this.indirectLoadField;
            }
            set {
                this.indirectLoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string A0 {
            get {
                return this.a0Field;
            }
            set {
                this.a0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string A1 {
            get {
                return this.a1Field;
            }
            set {
                this.a1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string A2 {
            get {
                return this.a2Field;
            }
            set {
                this.a2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string A3 {
            get {
                return this.a3Field;
            }
            set {
                this.a3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class ItemType {
        
        private IndirectLoadType indirectLoadField;
        
        private string indexField;
        
        private string valueField;
        
        private string stringField;
        
        private string enumField;
        
        private string attributesField;
        
        /// <remarks/>
        public IndirectLoadType IndirectLoad {
            get {
                return this.indirectLoadField;
            }
            set {
                this.indirectLoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string String {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class ItemListType {
        
        private IndirectLoadType indirectLoadField;
        
        private ItemType[] itemField;
        
        private string nameField;
        
        /// <remarks/>
        public IndirectLoadType IndirectLoad {
            get {
                return this.indirectLoadField;
            }
            set {
                this.indirectLoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public ItemType[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    [System.Xml.Serialization.XmlRootAttribute("Board", Namespace="http://schemas.register-map.example/NXPFE/V4", IsNullable=false)]
    public partial class BoardType {
        
        private ControlType[] controlField;
        
        private RegisterListType[] registerListField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Control")]
        public ControlType[] Control {
            get {
                return this.controlField;
            }
            set {
                this.controlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegisterList")]
        public RegisterListType[] RegisterList {
            get {
                return this.registerListField;
            }
            set {
                this.registerListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class RegisterListType {
        
        private RegisterType[] registerField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Register")]
        public RegisterType[] Register {
            get {
                return this.registerField;
            }
            set {
                this.registerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class ControlType {
        
        private ItemListType[] itemListField;
        
        private NumericListType numericListField;
        
        private string nameField;
        
        private string functionField;
        
        private string groupField;
        
        private string friendlyNameField;
        
        private BaseContentTypeType contentTypeField;
        
        private string descriptionField;
        
        private string attributesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemList")]
        public ItemListType[] ItemList {
            get {
                return this.itemListField;
            }
            set {
                this.itemListField = value;
            }
        }
        
        /// <remarks/>
        public NumericListType NumericList {
            get {
                return this.numericListField;
            }
            set {
                this.numericListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FriendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BaseContentTypeType ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.register-map.example/NXPFE/V4")]
    public partial class RegisterBitFieldType : ControlType {
        
        private byte positionInBitsField;
        
        private byte widthInBitsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte PositionInBits {
            get {
                return this.positionInBitsField;
            }
            set {
                this.positionInBitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte WidthInBits {
            get {
                return this.widthInBitsField;
            }
            set {
                this.widthInBitsField = value;
            }
        }
    }
#pragma warning restore 1591
