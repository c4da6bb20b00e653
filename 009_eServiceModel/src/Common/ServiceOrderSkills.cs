/*
 * Holds up to three skills for a segment's job, each with its own status string, as fixed numbered
 * properties rather than a list like Technician.Skills.
 */
namespace eService.Model.Common
{
    public class ServiceOrderSkills
    {
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string JobCode { get; set; }
        public string JobDesc { get; set; }
        public string Skill1 { get; set; }
        public string Skill2 { get; set; }
        public string Skill3 { get; set; }
        public string Skill1Status { get; set; }
        public string Skill2Status { get; set; }
        public string Skill3Status { get; set; }
    }
}
