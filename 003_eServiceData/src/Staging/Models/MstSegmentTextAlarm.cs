/*
 * Stores one row per segment: its complaint text, alarm JSON and colour flags, keyed by Company,
 * Sono and Sosno in table mstSegmentTextAlarms.
 */
using System;

namespace eService.Data.Staging.Models
{
    /// <summary>
    /// MST Segment Text Alarm table entity
    /// </summary>
    public class MstSegmentTextAlarm
    {
        public string Company { get; set; }
        public string Sono { get; set; }
        public int Sosno { get; set; }
        public string ComplaintText { get; set; }
        public string AlarmJson { get; set; }
        public Boolean IsRedAlarm { get; set; }
        public Boolean IsYellowAlarm { get; set; }
        public Boolean IsGreenAlarm { get; set; }
        public Boolean IsGrayAlarm { get; set; }

        /// <summary>
        /// Only nullable value here; it is stored as datetime.
        /// </summary>
        public DateTime? LastModifiedDate { get; set; }
    }
}
