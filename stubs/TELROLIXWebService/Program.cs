// Stand-in for the TELROLIX web service, which can't be had here. It answers the two SOAP 1.1
// calls that the programs make, on HttpListener, with answers computed from each request:
//   /WebShipmentService.asmx   SubmitWebShipment_ReturnObject (http://services.myuts.net/)
//   /RateEstimateService.asmx  GetRateEstimateReturnObject   (http://services.rates.example/)
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace TELROLIX.WebServiceStandIn
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Entry = "http://services.myuts.net/";
        static readonly XNamespace Rates = "http://services.rates.example/";
        const decimal AccessorialCharge = 25m;
        static int Orders;

        /// <summary>Usage: TELROLIXWebService.exe [prefix], by default http://localhost:8731/.</summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8731/";
            Start(prefix);
            Console.WriteLine("TELROLIX web service stand-in listening on {0}", prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts answering on the prefix (ending in "/") and returns the listener.</summary>
        public static HttpListener Start(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context, prefix));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, string prefix)
        {
            int status = 200;
            XElement body;
            try
            {
                XDocument request;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    request = XDocument.Parse(reader.ReadToEnd());
                string path = context.Request.Url.AbsolutePath;
                if (path.EndsWith("/WebShipmentService.asmx", StringComparison.OrdinalIgnoreCase))
                    body = SubmitWebShipment(request, prefix);
                else if (path.EndsWith("/RateEstimateService.asmx", StringComparison.OrdinalIgnoreCase))
                    body = GetRateEstimate(request);
                else
                    throw new InvalidOperationException("No service at " + path);
            }
            catch (Exception ex)
            {
                status = 500;
                body = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", ex.Message));
            }

            XDocument envelope = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.Declaration + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static XElement SubmitWebShipment(XDocument request, string prefix)
        {
            bool test = IsTest(request);
            XElement shipments = new XElement(Entry + "Shipments");
            foreach (XElement shipment in request.Descendants().Where(e => e.Name.LocalName == "Shipment"))
            {
                string po = Value(shipment, "PONumber");
                decimal weight = Weight(shipment);
                if (string.IsNullOrEmpty(po) || weight <= 0)
                {
                    shipments.Add(new XElement(Entry + "Shipment",
                        new XElement(Entry + "ResponseCode", 1),
                        new XElement(Entry + "ResponseMessage", string.IsNullOrEmpty(po)
                            ? "PONumber is required." : "Weight must be a positive number."),
                        new XElement(Entry + "TransitDays", 0),
                        new XElement(Entry + "EstDeliveryDate", DateTime.MinValue.ToString("s")),
                        new XElement(Entry + "PONumber", po)));
                    continue;
                }

                int order = Interlocked.Increment(ref Orders);
                string bol = string.Format("BOL{0:D6}", order);
                int transitDays = TransitDays(weight);
                decimal baseCharge = BaseCharge(weight);
                decimal fsc = Fsc(baseCharge);
                string[] accessorials = shipment.Descendants().Where(e => e.Name.LocalName == "Accessorial")
                    .Select(e => e.Value.Trim()).ToArray();
                decimal accessorialCharges = accessorials.Length * AccessorialCharge;
                shipments.Add(new XElement(Entry + "Shipment",
                    new XElement(Entry + "ResponseCode", 0),
                    new XElement(Entry + "ResponseMessage", test ? "Test shipment accepted, not booked." : "Shipment accepted."),
                    new XElement(Entry + "OrderID", string.Format("{0:yyyyMMdd}-{1:D6}", DateTime.Today, order)),
                    new XElement(Entry + "TrackingUrl", prefix + "track/" + bol),
                    new XElement(Entry + "BolUrl", prefix + "bol/" + bol),
                    new XElement(Entry + "CarrierName", weight > 10000 ? "TELROLIX Truckload" : "TELROLIX Freight"),
                    new XElement(Entry + "TransitDays", transitDays),
                    new XElement(Entry + "EstDeliveryDate", DateTime.Today.AddDays(transitDays).ToString("s")),
                    new XElement(Entry + "PONumber", po),
                    new XElement(Entry + "BolNumber", bol),
                    new XElement(Entry + "Accessorials", accessorials.Select(type => new XElement(Entry + "Accessorial",
                        new XElement(Entry + "Type", type), new XElement(Entry + "Charge", Money(AccessorialCharge))))),
                    new XElement(Entry + "Charges",
                        new XElement(Entry + "Base", Money(baseCharge)),
                        new XElement(Entry + "FSC", Money(fsc)),
                        new XElement(Entry + "Accessorials", Money(accessorialCharges)),
                        new XElement(Entry + "Net", Money(baseCharge + fsc + accessorialCharges)))));
            }

            return new XElement(Entry + "SubmitWebShipment_ReturnObjectResponse",
                new XElement(Entry + "SubmitWebShipment_ReturnObjectResult", shipments));
        }

        static XElement GetRateEstimate(XDocument request)
        {
            decimal weight = Weight(request.Root);
            bool failed = weight <= 0;
            decimal baseCharge = BaseCharge(weight);
            return new XElement(Rates + "GetRateEstimateReturnObjectResponse",
                new XElement(Rates + "GetRateEstimateReturnObjectResult",
                    new XElement(Rates + "ResponseCode", failed ? 1 : 0),
                    new XElement(Rates + "ResponseMessage", failed ? "Weight must be a positive number."
                        : IsTest(request) ? "Test estimate." : "Estimate."),
                    new XElement(Rates + "TransitDays", failed ? 0 : TransitDays(weight)),
                    new XElement(Rates + "Net", Money(failed ? 0 : baseCharge + Fsc(baseCharge)))));
        }

        static string Value(XElement element, string name)
        {
            XElement found = element.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
            return found == null ? null : found.Value.Trim();
        }

        static decimal Weight(XElement element)
        {
            decimal weight;
            return decimal.TryParse(Value(element, "Weight"), NumberStyles.Number, CultureInfo.InvariantCulture, out weight) ? weight : 0;
        }

        static bool IsTest(XDocument request)
        {
            return request.Descendants().Any(e => e.Name.LocalName == "TestShipment" && e.Value.Trim() == "true");
        }

        static int TransitDays(decimal weight)
        {
            return 1 + (int)Math.Min(weight / 2000, 4);
        }

        static decimal BaseCharge(decimal weight)
        {
            return Math.Round(weight * 0.25m, 2);
        }

        static decimal Fsc(decimal baseCharge)
        {
            return Math.Round(baseCharge * 0.18m, 2);
        }

        static string Money(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
