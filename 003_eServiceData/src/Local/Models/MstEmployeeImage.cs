/*
 * Holds one employee's picture as raw bytes, keyed by company, service center and employee code,
 * with an active flag and a last-change stamp.
 */
namespace eService.Data.Local.Models
{
    public class MstEmployeeImage
    {
        public int EmpImageId { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        public string EmployeeCode { get; set; }
        public byte[] Image { get; set; }
        public bool IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
