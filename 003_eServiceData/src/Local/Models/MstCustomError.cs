/*
 * Error row pairing a numeric ErrorCode and description with a system error code.
 */
namespace eService.Data.Local.Models
{
    public class MstCustomError
    {
        public int ErrorId { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public string SystemErrorCode { get; set; }
    }
}
