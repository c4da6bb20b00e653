/*
 * Backs a notification setup form. Five SelectListItem lists supply the dropdown choices, while
 * the scalar fields carry the chosen company, service center, module, action and recipient. The
 * object also holds To and Cc strings for the general, email and SMS channels, the send-mode
 * strings, and tenant and audit data. The NotifAdvSetUp rows in ListNotifAdv carry the
 * per-recipient detail for one setup.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Common
{
    public class NotificationSetUp
    {
        /// <summary>
        /// Creates the five dropdown lists empty so a view can add items at once. ListNotifAdv is
        /// not created here and starts null, so a caller must assign it before adding rows.
        /// </summary>
        public NotificationSetUp()
        {
            Companies = new List<SelectListItem>();
            ServiceCenters = new List<SelectListItem>();
            Modules = new List<SelectListItem>();
            Actions = new List<SelectListItem>();
            SendToList = new List<SelectListItem>();
        }
        public int NotifSetUpId { get; set; }
        public List<SelectListItem> Companies { get; set; }
        public List<SelectListItem> ServiceCenters { get; set; }
        public List<SelectListItem> Modules { get; set; }
        public List<SelectListItem> Actions { get; set; }
        public List<SelectListItem> SendToList { get; set; }
        public List<NotifAdvSetUp> ListNotifAdv { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        /// <summary>
        /// ModuleId and SendToId are short while ActionId is int, and each id sits beside a name
        /// string that is set separately.
        /// </summary>
        public short ModuleId { get; set; }
        public string ModuleName { get; set; }
        public int ActionId { get; set; }
        public string ActionName { get; set; }
        public short SendToId { get; set; }
        public string SendToName { get; set; }
        public bool IsDefault { get; set; }
        public string GenTo { get; set; }
        public string GenCc { get; set; }
        public string EmailGenTo { get; set; }
        public string EmailGenCc { get; set; }
        public string SMSGenTo { get; set; }
        public string SMSGenCc { get; set; }
        public string TenantCode { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// TotalCount, ChkDuplicateRecord, UserId and IsDelete sit on each setup object next to the
        /// stored fields rather than on a wrapper.
        /// </summary>
        public int TotalCount { get; set; }
        public bool ChkDuplicateRecord { get; set; }
        public string NotifSendImmediate { get; set; }
        public string NotifSendDelayed { get; set; }
        public string NotifSendFixed { get; set; }
        public int UserId { get; set; }
        public bool IsDelete { get; set; }
        public bool IsSystem { get; set; }
        public string FunctionalPointMapping { get; set; }
    }
}
