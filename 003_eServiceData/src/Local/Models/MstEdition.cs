/*
 * Edition row with an EditionId key and a name.
 */
namespace eService.Data.Local.Models
{
    public class MstEdition
    {
        public int EditionId { get; set; }
        public string EditionName { get; set; }
    }
}
