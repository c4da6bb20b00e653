namespace eService.Common
{
    /// <summary>
    /// Fixed names and codes shared by the layers: pager callers, notification kinds and
    /// recipients, modules, and the texts written to the logs and the eTools queue.
    /// </summary>
    public static class AppEnums
    {
        // Pager.CallFor of the lists that page through script instead of a link.
        public const string CallForSegment = "segment";
        public const string CallForTechnician = "technician";
        public const string CallForServiceHistory = "servicehistory";
        public const string CallForPendingNotif = "pendingnotif";

        /// <summary>This application's name, as sent to the outside services.</summary>
        public const string ApplicationName = "eService";
        /// <summary>ServiceName of the Azure AD service setup that sends mail.</summary>
        public const string DefaultSMTPService = "SMTP";
        /// <summary>ServiceName of the Azure AD service setup that signs users in.</summary>
        public const string DefaultAzureADService = "AzureAD";
        // Notification type, vendor and priority of a mail put on the eTools queue.
        public const string NotificationType = "EMAIL";
        public const string Vendor = "SMTP";
        public const string Priority = "Normal";

        public enum Module { EService = 1, Technician = 2 }
        public enum AppCode { WSOR, TSK }
        public enum SchedulingSource { Normal }
        public enum PanelType { TechFilter }
        public enum FullDataSyncType { FullSync }
        public enum FullDatasyncSubType { ConfigSync }
        // The test mail's template: TestMail reads it as functional point CustomerRegistration of
        // module SfsFailed (module 1, the one of every notification template).
        public enum NotificationModule { CustomerRegistration = 7 }
        public enum NotificationEvent { SfsFailed = 1 }
        /// <summary>Channels named in the setting NotifyBy.</summary>
        public enum NotifType { NONE, EMAIL, SMS, TAB }
        /// <summary>Recipients; the numbers are the SendToId of the notification setup.</summary>
        public enum NotifSendTo { CUSTOMER = 1, EMPLOYEE = 2, FOREMAN = 3, GENERICMAIL = 5 }
    }
}
