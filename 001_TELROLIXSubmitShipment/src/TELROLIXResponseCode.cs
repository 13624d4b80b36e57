namespace TELROLIX.SubmitShipment
{
    /// <summary>
    /// Codes for TELROLIX Response.
    /// </summary>
    public enum TELROLIXResponseCode
    {
        /// <summary>
        /// Identifies the shipment response as error.
        /// </summary>
        Failure = 1,

        /// <summary>
        /// Identifies the shipment response as OK.
        /// </summary>
        Success = 0
    }
}
