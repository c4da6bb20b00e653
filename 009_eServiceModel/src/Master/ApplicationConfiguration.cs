/*
 * Models a single key/value configuration row with audit and tenant fields, and bundles a list of
 * such rows with an AzureADConfiguration in a view model so both travel together.
 */
using System;
using System.Collections.Generic;

namespace eService.Model.Master
{
    public class ApplicationConfiguration
    {
        public int ConfigurationId { get; set; }
        public string Company { get; set; }
        public string Key { get; set; }
        /// <summary>
        /// Value is always a string, and ValueType is a separate string beside it; nothing here
        /// converts Value to another type.
        /// </summary>
        public string Value { get; set; }
        public string ValueType { get; set; }
        public int Module { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Nullable, unlike CreatedOn, so a row that was never modified can carry no modification
        /// time.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string TenantCode { get; set; }
        public bool IsVisible { get; set; }
        public string DefaultValue { get; set; }
        public bool IsEETSettings { get; set; }
        public bool IsKeyVault { get; set; }
        public bool IsSOSStatusOrBlockStatusChange { get; set; }
    }
    public class AppAzureConfigViewModel
    {
        public List<ApplicationConfiguration> listAppConfig { get; set; }
        public AzureADConfiguration AzureADConfig { get; set; }
    }

}
