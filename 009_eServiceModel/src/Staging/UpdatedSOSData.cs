namespace eService.Model.Staging
{
    /// <summary>
    /// Refreshed description texts for one segment, keyed by Company, Sono and Sosno. Every text is
    /// nullable, so a null value may mean that field was not supplied.
    /// </summary>
    public class UpdatedSOSData
    {
        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        public string? Company { get; set; }
        /// <summary>
        /// Gets or sets the Sono.
        /// </summary>
        public string? Sono { get; set; }
        /// <summary>
        /// Gets or sets the Sosno.
        /// </summary>
        public int Sosno { get; set; }
        /// <summary>
        /// Gets or sets the Equipdesc.
        /// </summary>
        public string? EquipDesc { get; set; }
        /// <summary>
        /// Gets or sets the Competencydesc.
        /// </summary>
        public string? CompDesc { get; set; }
        /// <summary>
        /// Gets or sets the Manufacturerdesc.
        /// </summary>
        public string? MfgDesc { get; set; }
        /// <summary>
        /// Gets or sets the Jobdesc.
        /// </summary>
        public string? JobDesc { get; set; }
        /// <summary>
        /// Gets or sets the Custname.
        /// </summary>
        public string? CustName { get; set; }
        /// <summary>
        /// Gets or sets the Invtocustname.
        /// </summary>
        public string? InvToCustName { get; set; }
        /// <summary>
        /// Gets or sets the Servcntrname.
        /// </summary>
        public string? ServCntrDesc { get; set; }
        /// <summary>
        /// Gets or sets the Technicianname.
        /// </summary>
        public string? TechName { get; set; }
        /// <summary>
        /// Gets or sets the Forenmandesc.
        /// </summary>
        public string? ForemanName { get; set; }
        /// <summary>
        /// Gets or sets the Countydesc.
        /// </summary>
        public string? CountyDesc { get; set; }
    }
}
