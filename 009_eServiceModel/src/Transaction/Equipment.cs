namespace eService.Model.Transaction
{
    /// <summary>
    /// Equipment location for the map. Lat and Long are strings here, unlike the double coordinates
    /// on employees, so they need parsing before plotting.
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// Gets or sets the unitNo number.
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// Gets or sets the Latitude number of Customer.
        /// </summary>
        public string Lat { get; set; }
        /// <summary>
        /// Gets or sets the Longitude number of Customer.
        /// </summary>
        public string Long { get; set; }
        /// <summary>
        /// Gets or sets the EquipAddr number of Customer.
        /// </summary>
        public string EquipAddr { get; set; }
        /// <summary>
        /// gets or sets the Serial number.
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// gets or sets the Model.
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        ///  gets or sets the model Description. 
        /// </summary>
        public string ModelDesc { get; set; }
        /// <summary>
        /// Gets or sets the CustomerCode number of Customer.
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// Gets or sets the CustomerName number of Customer.
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// Gets or sets the physical status of the equipment.
        /// </summary>
        public string PhysicalStatus { get; set; }
        /// <summary>
        /// Gets or sets the machine number of Customer.
        /// </summary>
        public string MachineNo { get; set; }
        /// <summary>
        /// Gets or sets the GPSLastUpdate number of Customer.
        /// </summary>
        public string GPSLastUpdate { get; set; }
    }
}
