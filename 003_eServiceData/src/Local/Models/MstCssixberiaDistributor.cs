/*
 * Distributor row with a distributor id, password, service URL and callback URL. Unlike most rows
 * here, it is soft-deleted through IsDeleted, not IsDelete.
 */
namespace eService.Data.Local.Models
{
    public class MstCssixberiaDistributor
    {
        public int IxberiaDistributorId { get; set; }
        public string Distributor { get; set; }
        public string DistributorId { get; set; }
        public string DistributorPassword { get; set; }
        public string Cssurl { get; set; }
        public string CallbackUrl { get; set; }
        public bool IsDeleted { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
