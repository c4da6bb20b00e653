/*
 * Carries a result string, an error code and message, and a validation type, all nullable.
 */
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    public class LMSResponse
    {
        public string? Result { get; set; }
        public string? ErrorCode { get; set; }
        public string? ErrorMessage { get; set; }
        public string? ValidationType { get; set; }
    }
}
