/*
 * Links a user to a role within an edition and a module, with the names of each, two message
 * strings, and the creator and creation time.
 */
using System;

namespace eService.Model.Master
{
    public class UserRole
    {
        public int UserId { get; set; }
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public int EditionId { get; set; }
        public string EditionName { get; set; }
        public int ModuleId { get; set; }
        public string ModuleName { get; set; }
        public string LMSMsg { get; set; }
        public string LMSTypMsg { get; set; }
        public string UserName { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
