/*
 * Pairs a list of Company entries with a single TravelSetup.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class TravelSetupConfigurationViewModel
    {
        public List<Company> listCompany { get; set; }
        public TravelSetup travelSetup { get; set; }
    }
}
