namespace eService.Model.SMS
{
    /// <summary>
    /// Delivery result for one SMS receiver.
    /// </summary>
    public class SMSStatus
    {
        /// <summary>
        /// Gets or sets the receiver number.
        /// </summary>
        public string receiverNumber { get; set; }
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string message { get; set; }
    }
}
