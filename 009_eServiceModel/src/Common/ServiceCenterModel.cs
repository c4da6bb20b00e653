/*
 * Wraps a list of ServiceCenter entries together with a CallFrom string.
 */
using System.Collections.Generic;


namespace eService.Model.Common
{
    public class ServiceCenterModel
    {
        public List<ServiceCenter> ServiceCenterList { get; set; }
        public string CallFrom { get; set; }
    }
}
