using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Represents a notification to be sent via email, SMS, or mobile notification.
    /// </summary>
    public class NotificationInfo
    {
        /// <summary>
        /// Gets or sets the unique identifier for the notification.
        /// </summary>
        public int NotificationId { get; set; }

        /// <summary>
        /// Gets or sets the type of notification (e.g., Email, SMS).
        /// </summary>
        public string NotificationType { get; set; }

        /// <summary>
        /// Gets or sets the vendor used for sending the notification.
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        /// Gets or sets the list of recipient email addresses or phone numbers.
        /// </summary>
        public List<string> To { get; set; }

        /// <summary>
        /// Gets or sets the list of email addresses to be CC'd.
        /// </summary>
        public List<string> CCTo { get; set; }

        /// <summary>
        /// Gets or sets the subject of the notification.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the body of the notification.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Gets or sets the sender's email address.
        /// </summary>
        public string EmailFrom { get; set; }

        /// <summary>
        /// Gets or sets the list of attachment URL's for the notification.
        /// </summary>
        public List<string> Attachments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the body content is in HTML format.
        /// </summary>
        public bool IsBodyHtml { get; set; }

        /// <summary>
        /// Gets or sets the trigger point for the notification (e.g., OnInsert, OnEdit).
        /// </summary>
        public string NotificationTrigger { get; set; }

        /// <summary>
        /// Gets or sets the scheduled date and time for sending the notification.
        /// </summary>
        public DateTime? ScheduleDateTime { get; set; }

        /// <summary>
        /// Gets or sets the unique notification ID.
        /// </summary>
        public string ProductNotificationUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the module ID of the Product.
        /// </summary>
        public int ModuleId { get; set; }

        /// <summary>
        /// Gets or sets the priority of the notification (e.g., 1 = Low, 2 = Medium, 3 = High).
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the status of the notification (Not-Sent or Sent).
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the date/time when the notification was created.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets the last modified date of the notification.
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets the sent date/time.
        /// </summary>
        public DateTime? SentDate { get; set; }

        /// <summary>
        /// Gets or sets the delivery status or date of the notification.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// Gets or sets the number of retry attempts.
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// Gets or sets the file URL.
        /// </summary>
        public string FileUrl { get; set; }
    }
}
