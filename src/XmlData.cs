/*
 * Defines the object model that XmlSerializer maps to and from the LED configuration XML. A
 * LedData root holds LedInfo entries, and each entry carries network settings, a LedNo attribute
 * and a list of ProductData records. The types hold data only, and XmlHelper reads and writes
 * files through them, so renaming a property or changing an attribute changes the XML layout they
 * expect and produce.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace Obtatra.LibComm
{
    public class XmlData
    {
        /// <summary>
        /// Root element: with no name given in XmlRoot, it is written and read as &lt;LedData&gt;
        /// in no namespace.
        /// </summary>
        [XmlType(AnonymousType = true)]
        [XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class LedData
        {

            /// <summary>
            /// Starts as an empty list, so a document with no LedInfo elements gives an empty list
            /// rather than null.
            /// </summary>
            private List<LedDataLedInfo> ledInfoField = new List<LedDataLedInfo>();

            /// <summary>
            /// Each entry is its own &lt;LedInfo&gt; element directly under the root, with no
            /// element wrapping the list.
            /// </summary>
            [XmlElement("LedInfo")]
            public List<LedDataLedInfo> LedInfo
            {
                get
                {
                    return this.ledInfoField;
                }
                set
                {
                    this.ledInfoField = value;
                }
            }
        }

        [XmlType(AnonymousType = true)]
        public class LedDataLedInfo
        {

            private string ipField;

            private string subnetMaskField;

            private string gatewayField;

            private List<LedDataLedInfoProductData> productField = new List<LedDataLedInfoProductData>();

            private string ledNoField;

            /// <summary>
            /// Ip, SubnetMask and Gateway map to child elements of the same names and are kept as
            /// plain strings, so no address format is checked here.
            /// </summary>
            public string Ip
            {
                get
                {
                    return this.ipField;
                }
                set
                {
                    this.ipField = value;
                }
            }

            public string SubnetMask
            {
                get
                {
                    return this.subnetMaskField;
                }
                set
                {
                    this.subnetMaskField = value;
                }
            }

            public string Gateway
            {
                get
                {
                    return this.gatewayField;
                }
                set
                {
                    this.gatewayField = value;
                }
            }

            /// <summary>
            /// Serialized as a &lt;Product&gt; wrapper element that holds one &lt;ProductData&gt;
            /// element per entry.
            /// </summary>
            [XmlArrayItem("ProductData", IsNullable = false)]
            public List<LedDataLedInfoProductData> Product
            {
                get
                {
                    return this.productField;
                }
                set
                {
                    this.productField = value;
                }
            }

            /// <summary>
            /// Written as an attribute of &lt;LedInfo&gt;, not as a child element.
            /// </summary>
            [XmlAttribute()]
            public string LedNo
            {
                get
                {
                    return this.ledNoField;
                }
                set
                {
                    this.ledNoField = value;
                }
            }
        }

        [XmlType(AnonymousType = true)]
        public class LedDataLedInfoProductData
        {

            /// <summary>
            /// The three fields map to child elements named exactly as their properties, so the XML
            /// must use those same element names.
            /// </summary>
            private string 品番Field;

            private string 数量Field;

            private string 纳期Field;

            public string 品番
            {
                get
                {
                    return this.品番Field;
                }
                set
                {
                    this.品番Field = value;
                }
            }

            public string 数量
            {
                get
                {
                    return this.数量Field;
                }
                set
                {
                    this.数量Field = value;
                }
            }

            public string 纳期
            {
                get
                {
                    return this.纳期Field;
                }
                set
                {
                    this.纳期Field = value;
                }
            }
        }
    }
}
