#pragma warning disable 1591

namespace RedirectPrintout.AlriNoService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlriNoAzure.Web")]
    public partial class CompositeType {
        
        private bool boolValueField;

        private bool boolValueFieldSpecified;

        private string stringValueField;

        /// <remarks/>
        public bool BoolValue {
            get {
                return this.boolValueField;
            }
            set {
                this.boolValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoolValueSpecified {
            get {
                return this.boolValueFieldSpecified;
            }
            set {
                this.boolValueFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StringValue {
            get {
                return this.stringValueField;
            }
            set {
                this.stringValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlriNoAzure.Web")]
    public partial class FoodServerConnectionData {
        
        private int codePageField;

        private bool codePageFieldSpecified;

        private string companyNameField;

        private bool connectionWithServerTestField;

        private bool connectionWithServerTestFieldSpecified;

        private int disconnectionStateField;

        private bool disconnectionStateFieldSpecified;

        private string foodServerIPField;

        private string foodServerUIDField;

        private bool sendDataForPrintField;

        private bool sendDataForPrintFieldSpecified;

        /// <remarks/>
        public int CodePage {
            get {
                return this.codePageField;
            }
            set {
                this.codePageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodePageSpecified {
            get {
                return this.codePageFieldSpecified;
            }
            set {
                this.codePageFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }

        /// <remarks/>
        public bool ConnectionWithServerTest {
            get {
                return this.connectionWithServerTestField;
            }
            set {
                this.connectionWithServerTestField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectionWithServerTestSpecified {
            get {
                return this.connectionWithServerTestFieldSpecified;
            }
            set {
                this.connectionWithServerTestFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int DisconnectionState {
            get {
                return this.disconnectionStateField;
            }
            set {
                this.disconnectionStateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisconnectionStateSpecified {
            get {
                return this.disconnectionStateFieldSpecified;
            }
            set {
                this.disconnectionStateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FoodServerIP {
            get {
                return this.foodServerIPField;
            }
            set {
                this.foodServerIPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FoodServerUID {
            get {
                return this.foodServerUIDField;
            }
            set {
                this.foodServerUIDField = value;
            }
        }

        /// <remarks/>
        public bool SendDataForPrint {
            get {
                return this.sendDataForPrintField;
            }
            set {
                this.sendDataForPrintField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendDataForPrintSpecified {
            get {
                return this.sendDataForPrintFieldSpecified;
            }
            set {
                this.sendDataForPrintFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlriNoAzure.Web")]
    public partial class FoodServerData {
        
        private AddressData addressField;

        private string brandNameField;

        private string categoriesXmlField;

        private int codePageField;

        private bool codePageFieldSpecified;

        private string companyNameField;

        private bool disconnectedField;

        private bool disconnectedFieldSpecified;

        private string[] excludedItemsField;

        private string foodServerUIDField;

        private System.DateTime friFromField;

        private bool friFromFieldSpecified;

        private System.DateTime friToField;

        private bool friToFieldSpecified;

        private byte[] logoImageField;

        private double minimumOrderPriceField;

        private bool minimumOrderPriceFieldSpecified;

        private string mobilePhoneField;

        private System.DateTime monFromField;

        private bool monFromFieldSpecified;

        private System.DateTime monToField;

        private bool monToFieldSpecified;

        private bool onLineField;

        private bool onLineFieldSpecified;

        private System.DateTime operationTimeStartField;

        private bool operationTimeStartFieldSpecified;

        private System.DateTime operationTimeStopField;

        private bool operationTimeStopFieldSpecified;

        private int orderDeliveryInMinField;

        private bool orderDeliveryInMinFieldSpecified;

        private int orderPreparationTimeInMinField;

        private bool orderPreparationTimeInMinFieldSpecified;

        private bool outOfOperationTimeField;

        private bool outOfOperationTimeFieldSpecified;

        private string phoneField;

        private string polygonCoordinatesField;

        private string reportPathField;

        private System.DateTime satFromField;

        private bool satFromFieldSpecified;

        private System.DateTime satToField;

        private bool satToFieldSpecified;

        private bool sendDataForPrintField;

        private bool sendDataForPrintFieldSpecified;

        private double serviceDistanceField;

        private bool serviceDistanceFieldSpecified;

        private System.DateTime sunFromField;

        private bool sunFromFieldSpecified;

        private System.DateTime sunToField;

        private bool sunToFieldSpecified;

        private System.DateTime thuFromField;

        private bool thuFromFieldSpecified;

        private System.DateTime thuToField;

        private bool thuToFieldSpecified;

        private System.DateTime tueFromField;

        private bool tueFromFieldSpecified;

        private System.DateTime tueToField;

        private bool tueToFieldSpecified;

        private System.DateTime wedFromField;

        private bool wedFromFieldSpecified;

        private System.DateTime wedToField;

        private bool wedToFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AddressData Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BrandName {
            get {
                return this.brandNameField;
            }
            set {
                this.brandNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CategoriesXml {
            get {
                return this.categoriesXmlField;
            }
            set {
                this.categoriesXmlField = value;
            }
        }

        /// <remarks/>
        public int CodePage {
            get {
                return this.codePageField;
            }
            set {
                this.codePageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodePageSpecified {
            get {
                return this.codePageFieldSpecified;
            }
            set {
                this.codePageFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }

        /// <remarks/>
        public bool Disconnected {
            get {
                return this.disconnectedField;
            }
            set {
                this.disconnectedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisconnectedSpecified {
            get {
                return this.disconnectedFieldSpecified;
            }
            set {
                this.disconnectedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] ExcludedItems {
            get {
                return this.excludedItemsField;
            }
            set {
                this.excludedItemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FoodServerUID {
            get {
                return this.foodServerUIDField;
            }
            set {
                this.foodServerUIDField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FriFrom {
            get {
                return this.friFromField;
            }
            set {
                this.friFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FriFromSpecified {
            get {
                return this.friFromFieldSpecified;
            }
            set {
                this.friFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime FriTo {
            get {
                return this.friToField;
            }
            set {
                this.friToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FriToSpecified {
            get {
                return this.friToFieldSpecified;
            }
            set {
                this.friToFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] LogoImage {
            get {
                return this.logoImageField;
            }
            set {
                this.logoImageField = value;
            }
        }

        /// <remarks/>
        public double MinimumOrderPrice {
            get {
                return this.minimumOrderPriceField;
            }
            set {
                this.minimumOrderPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumOrderPriceSpecified {
            get {
                return this.minimumOrderPriceFieldSpecified;
            }
            set {
                this.minimumOrderPriceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MobilePhone {
            get {
                return this.mobilePhoneField;
            }
            set {
                this.mobilePhoneField = value;
            }
        }

        /// <remarks/>
        public System.DateTime MonFrom {
            get {
                return this.monFromField;
            }
            set {
                this.monFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MonFromSpecified {
            get {
                return this.monFromFieldSpecified;
            }
            set {
                this.monFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime MonTo {
            get {
                return this.monToField;
            }
            set {
                this.monToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MonToSpecified {
            get {
                return this.monToFieldSpecified;
            }
            set {
                this.monToFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool OnLine {
            get {
                return this.onLineField;
            }
            set {
                this.onLineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnLineSpecified {
            get {
                return this.onLineFieldSpecified;
            }
            set {
                this.onLineFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime OperationTimeStart {
            get {
                return this.operationTimeStartField;
            }
            set {
                this.operationTimeStartField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationTimeStartSpecified {
            get {
                return this.operationTimeStartFieldSpecified;
            }
            set {
                this.operationTimeStartFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime OperationTimeStop {
            get {
                return this.operationTimeStopField;
            }
            set {
                this.operationTimeStopField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationTimeStopSpecified {
            get {
                return this.operationTimeStopFieldSpecified;
            }
            set {
                this.operationTimeStopFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int OrderDeliveryInMin {
            get {
                return this.orderDeliveryInMinField;
            }
            set {
                this.orderDeliveryInMinField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderDeliveryInMinSpecified {
            get {
                return this.orderDeliveryInMinFieldSpecified;
            }
            set {
                this.orderDeliveryInMinFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int OrderPreparationTimeInMin {
            get {
                return this.orderPreparationTimeInMinField;
            }
            set {
                this.orderPreparationTimeInMinField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderPreparationTimeInMinSpecified {
            get {
                return this.orderPreparationTimeInMinFieldSpecified;
            }
            set {
                this.orderPreparationTimeInMinFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool OutOfOperationTime {
            get {
                return this.outOfOperationTimeField;
            }
            set {
                this.outOfOperationTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutOfOperationTimeSpecified {
            get {
                return this.outOfOperationTimeFieldSpecified;
            }
            set {
                this.outOfOperationTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PolygonCoordinates {
            get {
                return this.polygonCoordinatesField;
            }
            set {
                this.polygonCoordinatesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReportPath {
            get {
                return this.reportPathField;
            }
            set {
                this.reportPathField = value;
            }
        }

        /// <remarks/>
        public System.DateTime SatFrom {
            get {
                return this.satFromField;
            }
            set {
                this.satFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SatFromSpecified {
            get {
                return this.satFromFieldSpecified;
            }
            set {
                this.satFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime SatTo {
            get {
                return this.satToField;
            }
            set {
                this.satToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SatToSpecified {
            get {
                return this.satToFieldSpecified;
            }
            set {
                this.satToFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool SendDataForPrint {
            get {
                return this.sendDataForPrintField;
            }
            set {
                this.sendDataForPrintField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendDataForPrintSpecified {
            get {
                return this.sendDataForPrintFieldSpecified;
            }
            set {
                this.sendDataForPrintFieldSpecified = value;
            }
        }

        /// <remarks/>
        public double ServiceDistance {
            get {
                return this.serviceDistanceField;
            }
            set {
                this.serviceDistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceDistanceSpecified {
            get {
                return this.serviceDistanceFieldSpecified;
            }
            set {
                this.serviceDistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime SunFrom {
            get {
                return this.sunFromField;
            }
            set {
                this.sunFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SunFromSpecified {
            get {
                return this.sunFromFieldSpecified;
            }
            set {
                this.sunFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime SunTo {
            get {
                return this.sunToField;
            }
            set {
                this.sunToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SunToSpecified {
            get {
                return this.sunToFieldSpecified;
            }
            set {
                this.sunToFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime ThuFrom {
            get {
                return this.thuFromField;
            }
            set {
                this.thuFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThuFromSpecified {
            get {
                return this.thuFromFieldSpecified;
            }
            set {
                this.thuFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime ThuTo {
            get {
                return this.thuToField;
            }
            set {
                this.thuToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThuToSpecified {
            get {
                return this.thuToFieldSpecified;
            }
            set {
                this.thuToFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime TueFrom {
            get {
                return this.tueFromField;
            }
            set {
                this.tueFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TueFromSpecified {
            get {
                return this.tueFromFieldSpecified;
            }
            set {
                this.tueFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime TueTo {
            get {
                return this.tueToField;
            }
            set {
                this.tueToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TueToSpecified {
            get {
                return this.tueToFieldSpecified;
            }
            set {
                this.tueToFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime WedFrom {
            get {
                return this.wedFromField;
            }
            set {
                this.wedFromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WedFromSpecified {
            get {
                return this.wedFromFieldSpecified;
            }
            set {
                this.wedFromFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime WedTo {
            get {
                return this.wedToField;
            }
            set {
                this.wedToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WedToSpecified {
            get {
                return this.wedToFieldSpecified;
            }
            set {
                this.wedToFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlriNoAzure.Web")]
    public partial class AddressData {
    }
}

#pragma warning restore 1591
