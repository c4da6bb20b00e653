/*
 * Stores one JWT of a user, with its creation date.
 */
namespace eService.Data.Local.Models
{
    public class TrnUserToken
    {
        public int UserTokenId { get; set; }
        public int UserId { get; set; }
        public string JwtToken { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
