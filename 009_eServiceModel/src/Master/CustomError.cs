/*
 * Holds one error definition that links a system error code string to a numeric error code, a
 * description, optional details and audit fields.
 */
using System;

namespace eService.Model.Master
{
    public class CustomError
    {
        public int ErrorId { get; set; }

        public string SystemErrorCode { get; set; }

        public int ErrorCode { get; set; }

        public string ErrorDescription { get; set; } 

        public string? ErrorDetails { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }
    }
}
