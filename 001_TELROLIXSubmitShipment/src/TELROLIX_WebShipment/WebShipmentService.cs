/*
 * Sends the request node as the single wrapped parameter of the SubmitWebShipment_ReturnObject
 * SOAP call, to whatever Url the caller has set, and casts the first result to the TELROLIX answer
 * type.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace TELROLIX.SubmitShipment.TELROLIX_WebShipment
{
    /// <summary>
    /// Client proxy of the TELROLIX WebShipmentService (SOAP 1.1, document/literal).
    /// </summary>
    [WebServiceBinding(Name = "WebShipmentServiceSoap", Namespace = "http://services.myuts.net/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WebShipmentService : SoapHttpClientProtocol
    {
        /// <remarks/>
        [SoapDocumentMethod("http://services.myuts.net/SubmitWebShipment_ReturnObject", RequestNamespace = "http://services.myuts.net/", ResponseNamespace = "http://services.myuts.net/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TELROLIX SubmitWebShipment_ReturnObject(XmlNode request)
        {
            // Invoke throws a SoapException when the service answers with a fault, so a fault
            // never reaches the cast.
            object[] results = this.Invoke("SubmitWebShipment_ReturnObject", new object[] { request });
            return (TELROLIX)results[0];
        }
    }
}
