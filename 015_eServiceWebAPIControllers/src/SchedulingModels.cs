/*
 * Declares data holders for technician scheduling: free-time slots, technician workloads and
 * order-to-technician links, plus the step a proposed start is rounded to.
 */
using System;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// employeename is a plain field while the other members are auto-properties; freedate is kept
    /// as a string beside the DateTime freefrom.
    /// </summary>
    internal class FlatFreeTime
    {
        internal string employeename;
        internal string employeecode { get; set; }
        internal string freedate { get; set; }
        internal DateTime freefrom { get; set; }
        internal double freefor { get; set; }
        internal double alreadyallocatedfor { get; set; }
        internal bool isslotused { get; set; }
    }

    /// <summary>The step a proposed start is rounded up to.</summary>
    internal enum NextRoundedFrequency
    {
        /// <summary>
        /// The only member, so rounding to the next hour is the only step this enum can express.
        /// </summary>
        NEXTHOUR
    }

    /// <summary>
    /// freeon is held as a string, not a DateTime.
    /// </summary>
    internal class TechnicianWorkload
    {
        internal string employeeno { get; set; }
        internal string freeon { get; set; }
        internal double freefor { get; set; }
    }

    /// <summary>
    /// The class is public but every field is internal, so code outside this assembly sees the type
    /// yet none of its fields.
    /// </summary>
    public class OrderTechAssociation
    {
        internal string OrderNo;
        internal int SegmentNo;
        internal string EmployeeCode;
        internal string EmployeeName;
        internal DateTime PlannedStartTime;
        internal DateTime PlannedEndTime;
        internal string ReasonForAssociation;
        internal string PlannedStartDate;
        internal string UnitNo;
        internal string ServiceCenter;
        internal DateTime PromiseDate;
        internal string ModelCode;
    }
}
