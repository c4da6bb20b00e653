/*
 * Wraps a list of Company entries with a CallFrom string and a DefaultCompany value.
 */
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class CompanyModel
    {
        public List<Company> CompanyList { get; set; }
        public string CallFrom { get; set; }
        public string DefaultCompany { get; set; }
        
    }
}
