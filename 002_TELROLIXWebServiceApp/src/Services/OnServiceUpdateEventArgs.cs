/*
 * Carries a request set and the responses received so far to OnServiceUpdated subscribers.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TELROLIX.WebServiceApp.Services
{
    public delegate void OnServiceUpdateHandler(object sender, OnServiceUpdateEventArgs e);

    public class OnServiceUpdateEventArgs : EventArgs
    {
        private IEnumerable<XmlDocument> _Requests;
        private IEnumerable<XmlDocument> _Responses;

        public IEnumerable<XmlDocument> Requests
        {
            get { return _Requests; }
            set { _Requests = value; }
        }

        public IEnumerable<XmlDocument> Responses
        {
            get { return _Responses; }
            set { _Responses = value; }
        }

        /// <summary>
        /// The constructor stores the references it is given, so a list that the sender keeps
        /// filling stays live in these args.
        /// </summary>
        public OnServiceUpdateEventArgs(IEnumerable<XmlDocument> requests, IEnumerable<XmlDocument> responses)
        {
            Requests = requests;
            Responses = responses;
        }
    }
}
