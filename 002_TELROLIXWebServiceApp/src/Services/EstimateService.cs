/*
 * Sends each XML request to a rate estimate web service and serializes each non-null RateEstimate
 * reply into an XmlDocument. OnServiceUpdated is raised with the full request set and the growing
 * response list after each reply. Any exception ends the loop early and goes to
 * OnServiceGenericError when subscribed. Responses is assigned last, so partial results survive a
 * failure.
 */
using System.Collections.Generic;
using System.Xml;
using TELROLIX.WebServiceApp.TelrolixEstimateWebService;

namespace TELROLIX.WebServiceApp.Services
{
    internal class EstimateService : IWebService
    {
        public IEnumerable<XmlDocument> Requests;
        public IEnumerable<XmlDocument> Responses;
        private RateEstimateService Service;

        public event OnServiceUpdateHandler OnServiceUpdated;

        public event OnServiceGenericErrorHandler OnServiceGenericError;

        public EstimateService(RateEstimateService service, string url, IEnumerable<XmlDocument> requests)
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
                RateEstimate rateEstimate;
                foreach (XmlDocument request in Requests)
                {
                    // The requests are enumerated lazily, so a request that throws while being
                    // sent also stops every request after it.
                    rateEstimate = Service.GetRateEstimateReturnObject(request);

                    if (rateEstimate != null)
                    {
                        // A null estimate adds nothing and raises no update, which leaves the
                        // progress count short of the request count.
                        responses.Add(factory.Get(rateEstimate, typeof(RateEstimate)));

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

            // This runs even after an exception, so with 4 requests and a failure on the third,
            // Responses holds two documents.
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
