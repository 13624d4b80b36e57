using System.Configuration;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using TELROLIX.SubmitShipment.TELROLIX_WebShipment;

namespace TELROLIX.SubmitShipment
{
    /// <summary>
    /// Submits a request to the TELROLIX WebShipmentService named by the WebShipmentServiceUrl setting.
    /// </summary>
    public class TELROLIXServiceWrapper
    {
        /// <summary>
        /// Returns the service's answer as XML, or null when none came back.
        /// </summary>
        public XDocument SubmitTELROLIXShipment(XmlDocument request)
        {
            TELROLIX_WebShipment.TELROLIX telrolix;
            using (WebShipmentService service = new WebShipmentService())
            {
                service.Url = ConfigurationManager.AppSettings["WebShipmentServiceUrl"];
                telrolix = service.SubmitWebShipment_ReturnObject(request);
            }

            if (telrolix == null)
                return null;

            XDocument response = new XDocument();
            using (XmlWriter writer = response.CreateWriter())
            {
                new XmlSerializer(typeof(TELROLIX_WebShipment.TELROLIX)).Serialize(writer, telrolix);
            }
            return response;
        }
    }
}
