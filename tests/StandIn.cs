using System;
using System.Net;

namespace TELROLIX.Tests
{
    /// <summary>
    /// Starts the stand-in TELROLIX web service once for all tests, at the address that the
    /// programs' settings name.
    /// </summary>
    static class StandIn
    {
        public const string Url = "http://localhost:8731";

        static readonly Lazy<HttpListener> Listener =
            new Lazy<HttpListener>(() => WebServiceStandIn.Program.Start(Url + "/"));

        public static void Ensure()
        {
            var unused = Listener.Value;
        }
    }
}
