namespace eService.Notification
{
    /// <summary>The values of the notification setup that choose when and how a notice goes out.</summary>
    public static class Enumerators
    {
        /// <summary>Email/Sms of TrnNotifSetupAdvanced: now, after EmailTime/Smstime, or at a fixed offset.</summary>
        public enum NotifSourceModeValue { Delayed, Fixed, Immediate }

        /// <summary>The channel of a queued notice.</summary>
        public enum SourceType { email, sms }
    }
}
