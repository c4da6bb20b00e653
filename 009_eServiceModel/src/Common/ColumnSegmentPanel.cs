/*
 * Pairs the segment panel's column settings with a list of technicians. Both lists are null until
 * assigned.
 */
using eService.Model.Master;
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class ColumnSegmentPanel
    {

        public List<ColumnUserCustomize> lstColSegPanel { get; set; }
        public List<Technician> lstTechnicians { get; set; }
    }
}
