/*
 * Bundles several lists into one object: company and service center mappings, application
 * configuration entries, default companies and localization entries.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class CompSCAppConViewModel
    {
        public List<ComServCentr> listCompServiceCenters { get; set; }
        public List<ApplicationConfiguration> listAppConfig { get; set; }
        public List<ComServCentr> listDefaultCmpanies { get; set; }
        public List<Localization> listlocal { get; set; }
    }
}
