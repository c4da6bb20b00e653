namespace eService.Model.Master
{
    /// <summary>
    /// Data structure to map company and service center
    /// </summary>
    public class CompanyServiceCentre
    {
        public string Company { get; set; }
        public string ServiceCenter { get; set; }
        /// <summary>
        /// Nullable, so null means no delete flag was supplied.
        /// </summary>
        public bool? IsDelete { get; set; }
    }
}
