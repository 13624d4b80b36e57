using System;
using System.Xml;
using System.Xml.Linq;

namespace TELROLIX.SubmitShipment
{
    /// <summary>
    /// Reads the request file named in the first argument, submits it, and optionally saves the
    /// response to the second argument's path.
    /// </summary>
    static class TELROLIXSubmitShipment
    {
        static iLogger LogService;

        /// <summary>
        /// Main entry for TELROLIX Submit Shipment. 
        /// </summary>
        /// <param name="args">The arguments.</param>
        [STAThread]
        public static void Main(string[] args)
        {
            LogService = new ConsoleLogger();

            // Any exception from loading, submitting, parsing or saving ends up here, so the tool
            // logs it instead of terminating with an unhandled exception.
            try
            {
                Process(args);
            }
            catch (Exception ex)
            {
                LogService.Log("Encountered an unexpected error.", ex);
            }
        }

        /// <summary>
        /// Validate the command line arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        static void Process(string[] args)
        {
            ArgumentValidation validateArgs = new ArgumentValidation(args);
            string validateErrorMsg = validateArgs.Validate();

            // A non-empty message from Validate means the arguments were rejected; it is logged
            // and no request is sent.
            if (!string.IsNullOrEmpty(validateErrorMsg))
            {
                LogService.Log(validateErrorMsg);
            }
            else
            {
                // successful
                string fileRequestPath = args[0];
                string fileResponsePath = null;
                // The response path is optional; when absent it stays null and ProcessFile skips
                // the save step.
                if (validateArgs.HasResponsePath())
                    fileResponsePath = args[1];
                ProcessFile(fileRequestPath, fileResponsePath);
            }
        }

        /// <summary>
        /// Processes file: request and response path.
        /// </summary>
        /// <param name="fileRequestPath">The file request path.</param>
        /// <param name="fileResponsePath">The file response path.</param>
        static void ProcessFile(string fileRequestPath, string fileResponsePath)
        {
            XmlDocument request = ProcessXml(fileRequestPath);
            XDocument response = SubmitRequest(request);
            // Saving happens only when a response came back and a response path was given;
            // otherwise the response is parsed and reported but never written.
            if (response != null && !string.IsNullOrEmpty(fileResponsePath))
            {
                // response path provided and xml was not null
                if (!fileResponsePath.EndsWith("\\") && fileResponsePath.EndsWith(".xml") == false)
                    fileResponsePath = string.Format("{0}\\", fileResponsePath);
                // A path that reaches here without ".xml" is taken as a folder ending in a
                // backslash, so a time-stamped name is appended; e.g. "C:\out" becomes
                // "C:\out\2024-01-05-14-30-07-42_response.xml".
                if (fileResponsePath.EndsWith(".xml") == false)
                {
                    // no explicit filename was provided
                    string fileName = DateTime.Now.ToString(string.Format("yyyy-MM-dd-HH-mm-ss-{0}", DateTime.Now.TimeOfDay.Milliseconds.ToString()));
                    string fileNameResponse = string.Format("{0}_response.xml", fileName);
                    fileResponsePath = string.Format("{0}{1}", fileResponsePath, fileNameResponse);
                }
                response.Save(fileResponsePath);
            }
        }

        /// <summary>
        /// Manages SubmitRequest to TELROLIX API. 
        /// </summary>
        /// <param name="request">The XML request.</param>
        /// <returns>
        /// An <see cref="XDocument"/>
        /// </returns>
        static XDocument SubmitRequest(XmlDocument request)
        {
            TELROLIXServiceWrapper telrolixServiceWrapper = new TELROLIXServiceWrapper();
            XDocument response = telrolixServiceWrapper.SubmitTELROLIXShipment(request);

            // The response is parsed for reporting before it is returned, so parse output appears
            // even when no response file is written.
            ParseTELROLIXResponse parseTELROLIXResponse = new ParseTELROLIXResponse(response);
            parseTELROLIXResponse.ParseAll();

            return response;
        }

        /// <summary>
        /// Loads an XML file into an <see cref="System.Xml.XmlDocument"/>
        /// </summary>
        /// <param name="filePath">The file path to the xml file.</param>
        /// <returns>
        /// An <see cref="System.Xml.XmlDocument"/>
        /// </returns>
        static XmlDocument ProcessXml(string filePath)
        {
            XmlDocument xmlRequest = new XmlDocument();
            // Load throws if the file is missing or is not well-formed XML; that propagates to
            // Main.
            xmlRequest.Load(filePath);
            return xmlRequest;
        }
    }

    /// <summary>
    /// Interface for piping info to user; either through the 
    /// console directly, or via a log service.
    /// </summary>
    public interface iLogger
    {
        void Log(string msg);
        void Log(string msg, Exception ex);
    }
}
