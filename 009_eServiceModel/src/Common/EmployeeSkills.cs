/*
 * Links an employee to a skill and an object group, with a float SkillFactor and a Selected flag.
 */
namespace eService.Model.Common
{
    public class EmployeeSkills
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Skill { get; set; }
        public string SkillDesc { get; set; }
        public string ObjectGroup { get; set; }
        public float SkillFactor { get; set; }
        public bool Selected { get; set; }
    }
}
