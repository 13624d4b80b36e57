/*
 * Sends each XML request document in turn to a shipment web service at the given URL. Each
 * non-null returned object is serialized back into an XmlDocument and added to a growing list, and
 * OnServiceUpdated is raised after each addition. The first exception stops the loop and is passed
 * to OnServiceGenericError if anyone subscribes. Responses is then set to whatever was collected,
 * so a failed run keeps its partial results.
 */
using System.Collections.Generic;
using System.Xml;
using TELROLIX.SubmitShipment.TELROLIX_WebShipment;
using TelrolixEntryWebService = TELROLIX.SubmitShipment.TELROLIX_WebShipment;

namespace TELROLIX.WebServiceApp.Services
{
    internal class EntryService : IWebService
    {
        public IEnumerable<XmlDocument> Requests;
        public IEnumerable<XmlDocument> Responses;
        private WebShipmentService Service;

        public event OnServiceUpdateHandler OnServiceUpdated;

        public event OnServiceGenericErrorHandler OnServiceGenericError;

        /// <summary>
        /// Setting the URL here points the injected proxy at the chosen environment before
        /// SendRequests uses it.
        /// </summary>
        public EntryService(WebShipmentService service, string url, IEnumerable<XmlDocument> requests)
        {
            Service = service;
            Service.Url = url;
            Requests = requests;
        }

        public void SendRequests()
        {
            List<XmlDocument> responses = new List<XmlDocument>();

            try
            {
                XmlDocumentFactory factory = new XmlDocumentFactory();
                TelrolixEntryWebService.TELROLIX telrolix;
                foreach (XmlDocument request in Requests)
                {
                    telrolix = Service.SubmitWebShipment_ReturnObject(request);

                    // A null reply is skipped without an update event, so Responses can hold fewer
                    // documents than Requests.
                    if (telrolix != null)
                    {
                        responses.Add(factory.Get(telrolix, typeof(TelrolixEntryWebService.TELROLIX)));

                        // The event args hold the same list that keeps growing, so a subscriber
                        // sees every later response too.
                        OnServiceUpdate(new OnServiceUpdateEventArgs(Requests, responses));
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (OnServiceGenericError != null)
                {
                    OnServiceGenericError(ex, new System.EventArgs());
                }
            }

            // This runs after the catch as well, so a run stopped at request 3 of 5 still exposes
            // the first two responses.
            Responses = responses;
        }

        private void OnServiceUpdate(OnServiceUpdateEventArgs e)
        {
            if (OnServiceUpdated != null)
            {
                OnServiceUpdated(this, e);
            }
        }
    }
}
