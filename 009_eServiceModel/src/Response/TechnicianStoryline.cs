/*
 * Wraps a list of getLaborTimeRecordsWithStartedTasksResponse records in a single result property.
 */
using System.Collections.Generic;

namespace eService.Model.Response
{
    public class TechnicianStoryline
    {
 

        public List<getLaborTimeRecordsWithStartedTasksResponse> GetLaborTimeRecordsWithStartedTasksResult { get; set; } 
     
    }
}
