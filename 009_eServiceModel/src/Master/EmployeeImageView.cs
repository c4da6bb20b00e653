namespace eService.Model.Master
{
    /// <summary>
    /// One employee's photo as the image screen shows and uploads it.
    /// </summary>
    public class EmployeeImageView
    {
        public int EmpImageId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        /// <summary>
        /// The picture's bytes (base64 in JSON).
        /// </summary>
        public byte[] Image { get; set; }
        public bool IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int TotalCount { get; set; }
    }
}
