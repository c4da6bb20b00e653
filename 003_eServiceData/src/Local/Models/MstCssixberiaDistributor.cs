namespace eService.Data.Local.Models
{
    public class MstCssixberiaDistributor
    {
        public int IxberiaDistributorId { get; set; }
    }
}
