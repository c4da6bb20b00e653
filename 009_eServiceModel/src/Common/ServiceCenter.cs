/*
 * Holds one company and service center pair with its description and address, a Selected flag, and
 * the default company and service center as text.
 */
namespace eService.Model.Common
{
    public class ServiceCenter
    {
        public string Company { get; set; }
        public string ServCntr { get; set; }
        public string ServCntrDesc { get; set; }
        public string DefaultCompany { get; set; }
        public string DefaultServiceCenter { get; set; }
        public bool Selected { get; set; }
        public string Address { get; set; }
    }
}
