/*
 * Drives the window app's Estimate and Entry services directly, without the window, against the
 * StandIn service. TestRequests writes the given texts into the test's own folder as 0.xml, 1.xml
 * and so on. It then loads them through XmlDocumentFactory with the test flag forced to true and
 * checks that each loaded document says so. Each test sends the requests and checks three things:
 * the count of responses seen at each update, the response messages, and fields computed from each
 * request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TELROLIX.SubmitShipment.TELROLIX_WebShipment;
using TELROLIX.WebServiceApp.Services;
using TELROLIX.WebServiceApp.TelrolixEstimateWebService;
using Xunit;

namespace TELROLIX.Tests
{
    /// <summary>
    /// The window app's wizards from their request files to their responses, against the stand-in.
    /// </summary>
    public class WebServiceAppTests : IDisposable
    {
        readonly string Folder = Path.Combine(Path.GetTempPath(), "telrolix-" + Guid.NewGuid().ToString("N"));

        public WebServiceAppTests()
        {
            StandIn.Ensure();
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>Writes the request files and reads them as the wizards do, with the Test box checked.</summary>
        IEnumerable<XmlDocument> TestRequests(params string[] files)
        {
            for (int i = 0; i < files.Length; i++)
                File.WriteAllText(Path.Combine(Folder, i + ".xml"), files[i]);
            // Files are sorted by path, so the requests are sent in the order the texts were
            // given; the folder holds only these files because it is new for each test.
            IEnumerable<XmlDocument> requests = new XmlDocumentFactory().GetList(Directory.GetFiles(Folder).OrderBy(f => f), "TestShipment", true);
            // The texts were written with false, so this check shows the factory rewrote
            // TestShipment to true.
            Assert.All(requests, r => Assert.Equal("true", r.SelectSingleNode("//TestShipment").InnerText));
            return requests;
        }

        static List<string> Messages(IEnumerable<XmlDocument> responses)
        {
            // Only the first ResponseMessage of each response is taken.
            return responses.Select(r => r.GetElementsByTagName("ResponseMessage")[0].InnerText).ToList();
        }

        [Fact]
        public void EstimateSendsEveryRequestAndReportsEachResponse()
        {
            var requests = TestRequests(
                "<RateEstimateRequest><TestShipment>false</TestShipment><Weight>500</Weight></RateEstimateRequest>",
                "<RateEstimateRequest><TestShipment>false</TestShipment><Weight>4000</Weight></RateEstimateRequest>");
            var service = new EstimateService(new RateEstimateService(), StandIn.Url + "/RateEstimateService.asmx", requests);
            var updates = new List<int>();
            // Each update reports all responses so far, so two requests give the counts 1 and then
            // 2.
            service.OnServiceUpdated += (sender, e) => updates.Add(e.Responses.Count());
            // Any generic error fails the test with the exception's message.
            service.OnServiceGenericError += (ex, e) => Assert.True(false, ex.Message);

            service.SendRequests();

            Assert.Equal(new[] { 1, 2 }, updates);
            // The service answers "Test estimate." because the factory set TestShipment to true.
            Assert.Equal(new[] { "Test estimate.", "Test estimate." }, Messages(service.Responses));
            // A weight of 500 gives a base of 125.00 plus a fuel surcharge of 22.50, which is
            // 147.50. A weight of 4000 gives 1000.00 plus 180.00, which is 1180.00.
            Assert.Equal(new[] { "147.50", "1180.00" }, service.Responses.Select(r => r.GetElementsByTagName("Net")[0].InnerText));
        }

        [Fact]
        public void EntrySendsEveryRequestAndReportsEachResponse()
        {
            var requests = TestRequests(
                "<WebShipment><TestShipment>false</TestShipment><Shipment><PONumber>PO-1</PONumber><Weight>500</Weight></Shipment></WebShipment>",
                "<WebShipment><TestShipment>false</TestShipment><Shipment><PONumber>PO-2</PONumber><Weight>900</Weight></Shipment></WebShipment>");
            var service = new EntryService(new WebShipmentService(), StandIn.Url + "/WebShipmentService.asmx", requests);
            var updates = new List<int>();
            service.OnServiceUpdated += (sender, e) => updates.Add(e.Responses.Count());
            service.OnServiceGenericError += (ex, e) => Assert.True(false, ex.Message);

            service.SendRequests();

            Assert.Equal(new[] { 1, 2 }, updates);
            Assert.Equal(new[] { "Test shipment accepted, not booked.", "Test shipment accepted, not booked." }, Messages(service.Responses));
            // Each response carries the PO number of its own request, in the order the requests
            // were sent.
            Assert.Equal(new[] { "PO-1", "PO-2" }, service.Responses.Select(r => r.GetElementsByTagName("PONumber")[0].InnerText));
        }

        [Fact]
        public void AServiceThatCannotBeReachedRaisesTheGenericError()
        {
            var requests = TestRequests("<RateEstimateRequest><TestShipment>false</TestShipment><Weight>500</Weight></RateEstimateRequest>");
            // Nothing is expected to answer on port 1 of localhost, so the first send fails.
            var service = new EstimateService(new RateEstimateService(), "http://localhost:1/RateEstimateService.asmx", requests);
            Exception error = null;
            service.OnServiceGenericError += (ex, e) => error = ex;

            service.SendRequests();

            Assert.NotNull(error);
            // The failed send adds no response.
            Assert.Empty(service.Responses);
        }
    }
}
