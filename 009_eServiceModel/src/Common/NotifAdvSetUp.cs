/*
 * Holds per-recipient delivery settings for a notification setup. Email, SMS and push each have a
 * text value, a time held as a string and a summary flag; email and SMS also have To and Cc
 * strings, and IsEnable switches the row.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Common
{
    public class NotifAdvSetUp
    {
        public int NotifSetupAdvId { get; set; }
        /// <summary>
        /// This int id matches the type of NotificationSetUp.NotifSetUpId, and NotificationSetUp
        /// collects these rows in ListNotifAdv.
        /// </summary>
        public int NotifSetupId { get; set; }
        public short SendToId { get; set; }
        public string SendToName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// All send times are strings, so their format is set by whatever code writes them.
        /// </summary>
        public string EmailTime { get; set; }
        public bool EmailIsSum { get; set; }
        public string EmailGenTo { get; set; }
        public string EmailGenCc { get; set; }
        public string SMSGenTo { get; set; }
        public string SMSGenCc { get; set; }
        public string SMS { get; set; }
        public string SMSTime { get; set; }
        public bool SMSIsSum { get; set; }
        public string Push { get; set; }
        public string PushTime { get; set; }
        public bool PushIsSum { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public bool IsEnable { get; set; }
    }

}
