/*
 * Declares two flags enums that mirror values in the service's XML data contracts. Every member is
 * a distinct power of two, so values can be OR-ed together and tested bit by bit.
 */
namespace ManageLaborService {
    
    
    /// <summary>
    /// There are no comments for EmployeelicenseType, Employee in the schema.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Employee.licenseType", Namespace="http://schemas.datacontract.org/2004/07/pribeVik.OrganisationManager.D" +
        "ataContracts")]
    [global::System.Flags()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public enum EmployeelicenseType {
        
        Inactive = 1,
        
        Web = 2,
        
        Mobile = 4,
        
        /// <summary>
        /// Both is its own bit, 8, not the union of Web and Mobile, which would be 6, so a test for
        /// Web or Mobile does not match Both.
        /// </summary>
        Both = 8,
        
        Standard = 16,
        
        Lite = 32,
    }
    
    /// <summary>
    /// There are no comments for EmployeeAction in the schema.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.DataContracts" +
        "")]
    [global::System.Flags()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public enum EmployeeAction {
        
        /// <summary>
        /// No member has the value 0, so a defaulted EmployeeAction has no named action.
        /// </summary>
        Unactioned = 1,
        
        Accepted = 2,
        
        Rejected = 4,
        
        Started = 8,
        
        Stopped = 16,
        
        Completed = 32,
        
        TravelStarted = 64,
        
        TravelStopped = 128,
    }
}
