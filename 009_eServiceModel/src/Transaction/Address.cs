/*
 * Holds the parts of an address as strings. County and CountyName are kept as separate properties,
 * and each one is null until set.
 */
namespace eService.Model.Transaction
{
    public class Address
    {
        public string AAddress { get; set; }
        public string ApartmentNo { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string State { get; set; }

        public string County { get; set; }
        public string CountyName { get; set; }
        public string ZipCode { get; set; }

        public string Area { get; set; }
    }
}
