/*
 * One module: its id, its name and whether it is an authorized app.
 */
namespace eService.Data.Local.Models
{
    public class MstModule
    {
        public int ModuleId { get; set; }
        public string ModuleName { get; set; }
        public bool IsAuthorizedApp { get; set; }
    }
}
