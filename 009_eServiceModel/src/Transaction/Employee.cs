using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Transaction
{
    /// <summary>
    /// Technician row on the scheduling board. Id is a string code, not a number. Shift times are
    /// strings and must be parsed before any time arithmetic.
    /// </summary>
    public class Employee
    {
        /// <summary>
        ///  Gets or sets the technician id.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the employee name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the Technician min height.
        /// </summary>
        public int MinHeight { get; set; }
        /// <summary>
        /// Gets or sets the Technician shift.
        /// </summary>
        public string Shift { get; set; }
        /// <summary>
        /// Gets or sets the Technician shift start time.
        /// </summary>
        public string ShiftSTime { get; set; }
        /// <summary>
        /// Gets or sets the Technician shift end time.
        /// </summary>
        public string ShiftETime { get; set; }
        /// <summary>
        /// Gets or sets the Technician weekdayoff.
        /// </summary>
        public string WeeklyOff { get; set; }
        /// <summary>
        /// Gets or sets the Technician Servec.
        /// </summary>
        public string  EmpSC { get; set; }
        /// <summary>
        /// Gets or sets the Technician ServecDesc.
        /// </summary>
        public string EmpSCDesc { get; set; }
        /// <summary>
        /// Gets or sets the Mobile latitude code.
        /// </summary>
        public double Lat { get; set; }
        /// <summary>
        /// Gets or sets the Mobile longitude code.
        /// </summary>
        public double Long { get; set; }
        /// <summary>
        /// Gets or sets the Technician img path.
        /// </summary>
        public string ImgPath { get; set; }
        /// <summary>
        /// Raw image bytes, an alternative to loading the picture from ImgPath.
        /// </summary>
        public byte[] ImgData { get; set; }
        /// <summary>
        /// Gets or sets the TotalCount.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
