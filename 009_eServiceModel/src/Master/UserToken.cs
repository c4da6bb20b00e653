/*
 * A JWT string with its expiry in hours, also kept as text.
 */
namespace eService.Model.Master
{
    public class UserToken
    {
        public string JwtToken { get; set; }
        public string JwtExpTimeInHours { get; set; }
    }
}
