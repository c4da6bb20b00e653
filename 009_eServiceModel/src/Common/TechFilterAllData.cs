/*
 * Holds a saved technician filter and sort setup as strings, with a flag marking whether it is the
 * default.
 */
namespace eService.Model.Common
{
    public class TechFilterAllData
    {
        public bool IsDefaultSetup { get; set; }
        /// <summary>
        /// Every string property starts as empty text rather than null, so readers can compare or
        /// concatenate them without null checks.
        /// </summary>
        public string Technician { get; set; } = "";
        public string Foreman { get; set; } = "";
        public string TechSkills { get; set; } = "";
        public string Shifts { get; set; }  = "";
        public string LocCheckValue { get; set; } = "";
        public string LocWithinMiles { get; set; } = "";
        public string AvailabityFrom { get; set; } = "";
        public string AvailabityTo { get; set; } = "";
        public string TechSortData { get; set; } = "";
        public string TechFilterSC { get; set; }  = "";
        public string SortHtmlData { get; set; } = "";
        public string EmpLoc { get; set; } = "";
    }
}
