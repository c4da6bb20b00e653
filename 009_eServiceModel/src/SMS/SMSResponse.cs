namespace eService.Model.SMS
{
    /// <summary>
    /// Response from the SMS service, with one status entry per receiver.
    /// </summary>
    public class SMSResponse
    {
        /// <summary>
        ///  Gets or sets the URLMESSAGES.
        /// </summary>
        public string URLMESSAGES { get; set; }
        /// <summary>
        /// Gets or sets the  messageStatus.
        /// </summary>
        public SMSStatus[] messageStatus { get; set; }
    }
}
