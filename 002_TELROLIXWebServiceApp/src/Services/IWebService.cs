using System;

namespace TELROLIX.WebServiceApp.Services
{
    public delegate void OnServiceGenericErrorHandler(Exception ex, EventArgs e);

    /// <summary>
    /// A web service that sends its requests and reports each response, or the error that ends the run.
    /// </summary>
    internal interface IWebService
    {
        event OnServiceUpdateHandler OnServiceUpdated;

        event OnServiceGenericErrorHandler OnServiceGenericError;

        void SendRequests();
    }
}
