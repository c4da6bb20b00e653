/*
 * Nests a Complaint under AlarmData; Complaint holds alarm codes, reason texts and a
 * string-to-string map of named entities, each collection null until assigned.
 */
using System.Collections.Generic;

namespace eService.Model.Scheduling
{
    public class AlarmData
    {
        public Complaint Complaint { get; set; }
    }

    public class Complaint
    {
        public List<AlarmCode> AlarmCodes { get; set; }

        public List<string> AlarmReasonTexts { get; set; }

        public Dictionary<string, string> NamedEntities { get; set; }
    }
}
