using System;
using System.Xml.Serialization;
using System.Xml;

namespace TELROLIX.SubmitShipment.TELROLIX_WebShipment
{
    /// <summary>
    /// Root: TELROLIX Response Node
    /// </summary>
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.myuts.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TELROLIX
    {
        // ShipmentInfo node collection
        private Shipment[] shipmentsField;

        /// <remarks/>
        public Shipment[] Shipments
        {
            get
            {
                return this.shipmentsField;
            }
            set
            {
                this.shipmentsField = value;
            }
        }
    }

    /// <summary>
    /// Container for Shipment Info
    /// </summary>
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.myuts.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Shipment
    {
        // ResponseCode
        private int responseCodeField;

        /// <remarks/>
        public int ResponseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        // Response Message
        private string responseMessageField;

        /// <remarks/>
        public string ResponseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        // OrderID (long string)
        private string orderIDField;

        /// <remarks/>
        public string OrderID
        {
            get
            {
                return this.orderIDField;
            }
            set
            {
                this.orderIDField = value;
            }
        }

        // Tracking Url
        private string trackingUrlField;

        /// <remarks/>
        public string TrackingUrl
        {
            get
            {
                return this.trackingUrlField;
            }
            set
            {
                this.trackingUrlField = value;
            }
        }

        // Bol Url
        private string bolUrlField;

        /// <remarks/>
        public string BolUrl
        {
            get
            {
                return this.bolUrlField;
            }
            set
            {
                this.bolUrlField = value;
            }
        }

        // Carrier Name
        private string carrierNameField;

        /// <remarks/>
        public string CarrierName
        {
            get
            {
                return this.carrierNameField;
            }
            set
            {
                this.carrierNameField = value;
            }
        }

        // Transit Days (int)
        private int transitDaysField;

        /// <remarks/>
        public int TransitDays
        {
            get
            {
                return this.transitDaysField;
            }
            set
            {
                this.transitDaysField = value;
            }
        }

        // Estimated Delivery Date
        private System.DateTime estDeliveryDateField;

        /// <remarks/>
        public System.DateTime EstDeliveryDate
        {
            get
            {
                return this.estDeliveryDateField;
            }
            set
            {
                this.estDeliveryDateField = value;
            }
        }

        // PONumber
        private string pONumberField;

        /// <remarks/>
        public string PONumber
        {
            get
            {
                return this.pONumberField;
            }
            set
            {
                this.pONumberField = value;
            }
        }

        // BolNumber
        private string bolNumberField;

        /// <remarks/>
        public string BolNumber
        {
            get
            {
                return this.bolNumberField;
            }
            set
            {
                this.bolNumberField = value;
            }
        }

        // Dist1
        private string dist1Field;

        /// <remarks/>
        public string Dist1
        {
            get
            {
                return this.dist1Field;
            }
            set
            {
                this.dist1Field = value;
            }
        }

        // ProgramType
        private string programTypeField;

        /// <remarks/>
        public string ProgramType
        {
            get
            {
                return this.programTypeField;
            }
            set
            {
                this.programTypeField = value;
            }
        }

        // Accessorial Charges
        private Accessorial[] accessorialsField;

        /// <remarks/>
        public Accessorial[] Accessorials
        {
            get
            {
                return this.accessorialsField;
            }
            set
            {
                this.accessorialsField = value;
            }
        }

        // Total Charges
        private Charges chargesField;

        /// <remarks/>
        public Charges Charges
        {
            get
            {
                return this.chargesField;
            }
            set
            {
                this.chargesField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.myuts.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Accessorial
    {
        private string typeField;

        private System.Nullable<decimal> chargeField;

        /// <remarks/>
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> Charge
        {
            get
            {
                return this.chargeField;
            }
            set
            {
                this.chargeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.myuts.net/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Charges
    {
        private System.Nullable<decimal> baseField;

        private System.Nullable<decimal> fSCField;

        private System.Nullable<decimal> accessorialsField;

        private System.Nullable<decimal> netField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> Base
        {
            get
            {
                return this.baseField;
            }
            set
            {
                this.baseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> FSC
        {
            get
            {
                return this.fSCField;
            }
            set
            {
                this.fSCField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> Accessorials
        {
            get
            {
                return this.accessorialsField;
            }
            set
            {
                this.accessorialsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<decimal> Net
        {
            get
            {
                return this.netField;
            }
            set
            {
                this.netField = value;
            }
        }
    }
}
