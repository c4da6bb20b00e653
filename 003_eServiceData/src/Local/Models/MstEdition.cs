namespace eService.Data.Local.Models
{
    public class MstEdition
    {
        public int EditionId { get; set; }
    }
}
