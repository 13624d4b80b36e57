namespace TELROLIX.SubmitShipment
{
    /// <summary>
    /// Checks the command line: a request file is required, a response file or folder is optional.
    /// </summary>
    public class ArgumentValidation
    {
        private string[] Args;

        public ArgumentValidation(string[] args)
        {
            Args = args;
        }

        /// <summary>
        /// Returns an empty message for one or two arguments, else the usage message.
        /// </summary>
        public string Validate()
        {
            if (Args != null && (Args.Length == 1 || Args.Length == 2))
                return string.Empty;

            return "Usage: TELROLIXSubmitShipment.exe <request file> [response file or folder]" + System.Environment.NewLine
                + "  request file: required, the shipment request XML to submit." + System.Environment.NewLine
                + "  response file or folder: optional, a .xml file or a folder to save the response in.";
        }

        public bool HasResponsePath()
        {
            return Args != null && Args.Length == 2;
        }
    }
}
