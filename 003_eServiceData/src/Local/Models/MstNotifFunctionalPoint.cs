/*
 * A notification functional point, coded and described per module; MsgCode's values 1 and 2 are
 * such ids.
 */
namespace eService.Data.Local.Models
{
    public class MstNotifFunctionalPoint
    {
        public int FunctionalPointId { get; set; }
        public short ModuleId { get; set; }
        public string FunctionalPointCode { get; set; }
        public string FunctionalPointDesc { get; set; }
    }
}
