/*
 * Records one leave span for an employee at a company and service center, running from LeaveFrom
 * to LeaveTo. It includes four half-day flags and audit fields.
 */
using System;

namespace eService.Model.Master
{
    public class EmployeeLeave
    {
        public int EmployeeLeaveId { get; set; }

        public string Company { get; set; }

        public string ServiceCenter { get; set; }

        public string EmployeeCode { get; set; }

        public string LeaveType { get; set; }

        public DateTime LeaveFrom { get; set; }

        public DateTime LeaveTo { get; set; }

        public bool FDFirstHalf { get; set; }

        public bool FDSecHalf { get; set; }

        public bool TDFirstHalf { get; set; }

        public bool TDSecHalf { get; set; }

        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; } 
        public DateTime? ModifiedOn { get; set; }
        public string? ModifiedBy { get; set; }
        /// <summary>
        /// CacheFromDate is a separate non-nullable DateTime beside the leave range, and it reads
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime CacheFromDate { get; set; }
    }
}
