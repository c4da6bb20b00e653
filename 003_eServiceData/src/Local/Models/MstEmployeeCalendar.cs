/*
 * Calendar entry of an employee for a company and service centre. It has a Type, spans FromDate to
 * ToDate, carries four half flags and is soft-deleted through IsDelete.
 */
namespace eService.Data.Local.Models
{
    public class MstEmployeeCalendar
    {
        public int EmployeeCalendarId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string EmployeeCode { get; set; }
        public string Type { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool FDFirstHalf { get; set; }
        public bool FDSecHalf { get; set; }
        public bool TDFirstHalf { get; set; }
        public bool TDSecHalf { get; set; }
        public bool IsDelete { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
