/*
 * One default setting tied to a company, user name and tenant: a Type, a Key and a string Value,
 * visibility and edit flags, and audit fields.
 */
using System;
namespace eService.Model.Master
{
    public class UserDefaultSetup
    {
        public int DefaultSetupId { get; set; }
        public string Company { get; set; }
        public string UserName { get; set; }

        public string Type { get; set; }

        public string Key { get; set; }
        public string Value { get; set; }
        public bool IsVisible { get; set; }
        public bool IsEditable { get; set; }

        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// ModifiedOn is nullable, so a row never modified can read null, while CreatedOn always
        /// holds a value.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }

        public string TenantCode { get; set; }
    }
}
