/*
 * Form model for an employee calendar entry. It holds dropdown lists for companies, service
 * centers, types and employees, the chosen company, center, employee and type, a date range with
 * four bool flags beside the dates, audit fields and form flags.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Common
{
    public class EmployeeCalendarSetup
    {
        public List<SelectListItem> Companies { get; set; }
        public List<SelectListItem> ServiceCenters { get; set; }
        public List<SelectListItem> Types { get; set; }
        public List<SelectListItem> Employees { get; set; }
        public int EmployeeCalendarId { get; set; }
        /// <summary>
        /// Required marks Company, ServiceCenter, EmployeeCode and FromDate for ASP.NET Core model
        /// validation. Type and ToDate carry no such attribute.
        /// </summary>
        [Required]
        public string Company { get; set; }
        [Required]
        public string ServiceCenter { get; set; }
        [Required]
        public string EmployeeCode { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// FromDate is a non-nullable DateTime, so when unset it holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        [Required]
        public DateTime FromDate { get; set; }
        public bool FDFirstHalf { get; set; }
        public bool FDSecHalf { get; set; }
        public DateTime ToDate { get; set; }
        public bool TDFirstHalf { get; set; }
        public bool TDSecHalf { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public int TotalCount { get; set; }
        public bool ChkDuplicateRecord { get; set; }
        public bool IsNotValidLeaveDates { get; set; }
        public int UserId { get; set; }
        public bool IsEditable { get; set; }
        public string TenantData { get; set; }
        /// <summary>
        /// The constructor gives the four dropdown lists empty instances, so a new model can
        /// enumerate them without null checks. The other reference fields stay null.
        /// </summary>
        public EmployeeCalendarSetup()
        {
            Companies = new List<SelectListItem>();
            ServiceCenters = new List<SelectListItem>();
            Types = new List<SelectListItem>();
            Employees = new List<SelectListItem>();
        }
    }
}
