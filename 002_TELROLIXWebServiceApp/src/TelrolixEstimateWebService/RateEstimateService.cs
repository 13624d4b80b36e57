/*
 * Calls GetRateEstimateReturnObject on the rate estimate service at whatever Url the caller sets,
 * sending the request node as the single wrapped parameter. The answer is mapped onto
 * RateEstimate, whose properties are read from elements of the same names in the service
 * namespace.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace TELROLIX.WebServiceApp.TelrolixEstimateWebService
{
    /// <summary>
    /// Client proxy of the TELROLIX RateEstimateService (SOAP 1.1, document/literal).
    /// </summary>
    [WebServiceBinding(Name = "RateEstimateServiceSoap", Namespace = "http://services.rates.example/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RateEstimateService : SoapHttpClientProtocol
    {
        /// <remarks/>
        [SoapDocumentMethod("http://services.rates.example/GetRateEstimateReturnObject", RequestNamespace = "http://services.rates.example/", ResponseNamespace = "http://services.rates.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RateEstimate GetRateEstimateReturnObject(XmlNode request)
        {
            // A SOAP fault makes Invoke throw a SoapException, so only a real answer reaches the
            // cast.
            object[] results = this.Invoke("GetRateEstimateReturnObject", new object[] { request });
            return (RateEstimate)results[0];
        }
    }

    /// <summary>
    /// The rate estimate answer.
    /// </summary>
    [XmlType(Namespace = "http://services.rates.example/")]
    public class RateEstimate
    {
        public int ResponseCode { get; set; }

        public string ResponseMessage { get; set; }

        public int TransitDays { get; set; }

        /// <summary>
        /// Net is read as a decimal in invariant form, for example 147.50.
        /// </summary>
        public decimal Net { get; set; }
    }
}
