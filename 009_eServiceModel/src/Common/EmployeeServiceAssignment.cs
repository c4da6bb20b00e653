/*
 * One assignment of a service order segment: its planned start and finish, three int priorities
 * for object, problem and customer, and the segment status.
 */
using System;

namespace eService.Model.Common
{
    public class EmployeeServiceAssignment
    {
        public string ServiceOrderNo { get; set; }
        public int ServiceSegmentNo { get; set; }
        public DateTime PlanStartTime { get; set; }
        public DateTime PlanFinishTime { get; set; }
        public int ObjectPriority { get; set; }
        public int ProblemPriority { get; set; }
        public int CustomerPriority { get; set; }
        public string SegmentStatus { get; set; }
        
    }
}
