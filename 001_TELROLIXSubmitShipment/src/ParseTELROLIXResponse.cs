/*
 * Deserializes a TELROLIX response document into its generated types and writes a report of each
 * shipment to a console logger. The constructor only stores the document, and ParseAll does the
 * work. When the document is null or holds no shipments, ParseAll logs one line and stops.
 * Otherwise it hands each shipment, with its position counted from 1, to ParseShipment.
 * ParseShipment prints a header line, and only for a success code does it go on to the detail
 * lines.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using TELROLIX.SubmitShipment.TELROLIX_WebShipment;

namespace TELROLIX.SubmitShipment
{
    /// <summary>
    /// Reads a TELROLIX response into its types and reports each shipment through the logger.
    /// </summary>
    public class ParseTELROLIXResponse
    {
        private XDocument Response;
        private iLogger LogService = new ConsoleLogger();

        public ParseTELROLIXResponse(XDocument response)
        {
            Response = response;
        }

        public void ParseAll()
        {
            if (Response == null)
            {
                LogService.Log("No response was returned by the service.");
                return;
            }

            TELROLIX_WebShipment.TELROLIX telrolix;
            using (var reader = Response.CreateReader())
            {
                // The serializer reads the same root type that TELROLIXServiceWrapper writes into
                // the document, so this round trip gives back the shipment objects.
                telrolix = (TELROLIX_WebShipment.TELROLIX)new XmlSerializer(typeof(TELROLIX_WebShipment.TELROLIX)).Deserialize(reader);
            }

            if (telrolix.Shipments == null || telrolix.Shipments.Length == 0)
            {
                LogService.Log("The response holds no shipments.");
                return;
            }

            for (int i = 0; i < telrolix.Shipments.Length; i++)
            {
                // Positions start at 1, so the first shipment in the array logs as "Shipment 1".
                ParseShipment(i + 1, telrolix.Shipments[i]);
            }
        }

        private void ParseShipment(int number, Shipment shipment)
        {
            // The integer code is cast to the enum as is, so a value with no named member prints
            // as its number in the header.
            TELROLIXResponseCode code = (TELROLIXResponseCode)shipment.ResponseCode;
            LogService.Log(string.Format("Shipment {0}: {1} - {2}", number, code, shipment.ResponseMessage));
            // Any code but Success stops after the header line, which already carries the
            // service's message.
            if (code != TELROLIXResponseCode.Success)
                return;

            LogService.Log(string.Format("  PO Number: {0}", shipment.PONumber));
            LogService.Log(string.Format("  Order ID: {0}", shipment.OrderID));
            LogService.Log(string.Format("  BOL Number: {0}", shipment.BolNumber));
            LogService.Log(string.Format("  Carrier: {0}", shipment.CarrierName));
            LogService.Log(string.Format("  Transit Days: {0}", shipment.TransitDays));
            // Only the date part is printed, as year-month-day, without the time.
            LogService.Log(string.Format("  Estimated Delivery: {0:yyyy-MM-dd}", shipment.EstDeliveryDate));
            LogService.Log(string.Format("  Tracking URL: {0}", shipment.TrackingUrl));
            LogService.Log(string.Format("  BOL URL: {0}", shipment.BolUrl));

            if (shipment.Accessorials != null)
            {
                foreach (Accessorial accessorial in shipment.Accessorials)
                {
                    // Charges print with two decimals, so a charge of 25 shows as 25.00.
                    LogService.Log(string.Format("  Accessorial: {0} {1:0.00}", accessorial.Type, accessorial.Charge));
                }
            }

            if (shipment.Charges != null)
            {
                LogService.Log(string.Format("  Charges: Base {0:0.00}, FSC {1:0.00}, Accessorials {2:0.00}, Net {3:0.00}",
                    shipment.Charges.Base, shipment.Charges.FSC, shipment.Charges.Accessorials, shipment.Charges.Net));
            }
        }
    }
}
