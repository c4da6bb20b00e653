/*
 * Holds one message template's settings together with the option lists used to pick its company,
 * service center, module, action, type, language, recipient and device. The constructor gives each
 * list property an empty list, so callers can add items without a null check. All other properties
 * stay at their defaults until set. Several choices appear as an id or code paired with a display
 * name.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class TemplateSetUp
    {
        /// <summary>
        /// Every list property starts empty here. Assigning null to one later brings back the null
        /// case.
        /// </summary>
        public TemplateSetUp()
        {
            Companies = new List<SelectListItem>();
            ServiceCenters = new List<SelectListItem>();
            Modules = new List<SelectListItem>();
            Actions = new List<SelectListItem>();
            Types = new List<SelectListItem>();
            Languages = new List<SelectListItem>();
            SendToList = new List<SelectListItem>();
            TempAttrib = new List<TemplateAttribute>();
            DeviceTypes = new List<SelectListItem>();
        }

        public int TemplateSetUpId { get; set; }
        /// <summary>
        /// Each SelectListItem holds the text and value for one choice in an ASP.NET Core select
        /// list.
        /// </summary>
        public List<SelectListItem> Companies { get; set; }
        public List<SelectListItem> ServiceCenters { get; set; }
        public List<SelectListItem> Modules { get; set; }
        public List<SelectListItem> Actions { get; set; }
        public List<SelectListItem> Types { get; set; }
        public List<SelectListItem> Languages { get; set; }
        public List<SelectListItem> SendToList { get; set; }
        public List<SelectListItem> DeviceTypes { get; set; }
        /// <summary>
        /// Created empty by the constructor like the select lists, but holds TemplateAttribute
        /// items, not SelectListItem.
        /// </summary>
        public List<TemplateAttribute> TempAttrib { get; set; }

        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        /// <summary>
        /// ModuleId and SendToId are short, while ActionId and DeviceId are int.
        /// </summary>
        public short ModuleId { get; set; }
        public string ModuleName { get; set; }
        public int ActionId { get; set; }
        public string ActionName { get; set; }
        public string Type { get; set; }
        public int DeviceId { get; set; }
        public string DeviceText { get; set; }
        public string LanguageCode { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSummarized { get; set; }
        public short SendToId { get; set; }
        public string SendToName { get; set; }
        public string Subject { get; set; }
        public string TemplateBody { get; set; }
        public string TenantCode { get; set; }
        /// <summary>
        /// CreatedOn is non-nullable and defaults to DateTime.MinValue. ModifiedOn can be null when
        /// no change has been recorded.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int TotalCount { get; set; }
        public bool ChkDuplicateRecord { get; set; }
        public int UserId { get; set; }
        public bool IsDelete { get; set; }
        public bool IsActive { get; set; }
        public string FunctionalPointMapping { get; set; }
        public string AndroidTemplate { get; set; }
        public string IOSTemplate { get; set; }
        public string CurrentUser { get; set; }

        public bool IsSystem { get; set; }
    }
}
