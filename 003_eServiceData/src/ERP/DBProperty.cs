/*
 * Builds the bracketed two-part names of the database procedures the data layer calls, in the form
 * [owner].[procedure]. Each public static property joins the shared owner to a fixed procedure
 * name and, for most names, one of three suffixes: the eServicePlus suffix, the eServiceTech
 * suffix or the eScheduler suffix. The five values live in private static properties that only the
 * constructor sets, so a DBProperty must be constructed before any getter is read, and every later
 * construction replaces the values for all callers. Every getter compares the provider string with
 * an ordinal, case-sensitive match: "IBM.Data.DB2" gets the whole name uppercased, while
 * "System.Data.SqlClient" and any other value get it unchanged.
 */
namespace eService.Data.ERP
{
    /// <summary>
    /// Holds no per-instance data: creating an instance only fills the static values, and the
    /// getters are static, so callers read them as DBProperty.Name after at least one construction.
    /// </summary>
    public class DBProperty
    {
        /// <summary>
        /// Text placed inside the first pair of brackets of every name; it is inserted verbatim, so
        /// owner "dbo" yields "[dbo].[...]" and a null owner yields "[].[...]" because C#
        /// concatenation treats null as empty.
        /// </summary>
        private static string dBOwner { set; get; }
        /// <summary>
        /// Compared against "System.Data.SqlClient" and "IBM.Data.DB2" in every getter through an
        /// instance Equals call, so while it is null (before any constructor run) each getter
        /// throws NullReferenceException rather than returning a name.
        /// </summary>
        private static string dBProvider { set; get; }
        /// <summary>
        /// Appended after "eServicePlus_&lt;Name&gt;_" in most getters; a null or empty suffix
        /// leaves the trailing underscore, e.g. "[dbo].[eServicePlus_GetRoleById_]".
        /// </summary>
        private static string sPSuffix { set; get; }
        /// <summary>
        /// Appended only to the eServiceTech_ procedure names, so it can differ from the
        /// eServicePlus suffix; with "T2" the device getter yields
        /// "[dbo].[eServiceTech_GetDeviceId_T2]".
        /// </summary>
        private static string sPeTechSuffix { set; get; }
        /// <summary>
        /// Read by the eServicePlusMigration getter alone; no other name depends on it.
        /// </summary>
        private static string sPeSchedulerSuffix { set; get; }

        /// <summary>
        /// Writes all five arguments into static storage, so the most recent construction decides
        /// the owner, provider and suffixes seen by every getter in the process, including in code
        /// holding an older instance.
        /// </summary>
        public DBProperty(string owner, string provider, string suffix, string eTechSuffix, string eSchedulerSuffix)
        {
            // Each assignment replaces the previous shared value outright; nothing is trimmed,
            // validated or merged with earlier values.
            dBOwner = owner;
            dBProvider = provider;
            sPSuffix = suffix;
            sPeTechSuffix = eTechSuffix;
            sPeSchedulerSuffix = eSchedulerSuffix;
        }

        /// <summary>
        /// With owner "dbo", suffix "S1" and the SqlClient provider this yields
        /// "[dbo].[eServicePlus_GetAllServiceOrderSegments_S1]"; with the DB2 provider it yields
        /// "[DBO].[ESERVICEPLUS_GETALLSERVICEORDERSEGMENTS_S1]".
        /// </summary>
        public static string GetAllServiceOrderSegments
        {
            get
            {
                // string.Equals(string) is ordinal and case-sensitive, so "system.data.sqlclient"
                // does not match here; it still reaches the final return, which builds the same
                // text.
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetAllServiceOrderSegments_" + sPSuffix + "]";
                }

                // Only an exact "IBM.Data.DB2" reaches this branch; a differently cased spelling
                // falls through and keeps mixed case.
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    // ToUpper covers owner, procedure name and suffix together, so every part of
                    // the result is uppercased, not just the procedure; it uses the current
                    // culture's casing rules, so the output can vary with culture.
                    return ("[" + dBOwner + "].[eServicePlus_GetAllServiceOrderSegments_" + sPSuffix + "]").ToUpper();
                }

                // Fallback for any other non-null provider; the text equals the SqlClient branch,
                // so only the DB2 comparison changes the result.
                return "[" + dBOwner + "].[eServicePlus_GetAllServiceOrderSegments_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetInventoryByWarehouseLocation_&lt;suffix&gt;]" from the
        /// eServicePlus suffix; distinct from GetInventoryByWarehouse, whose procedure name lacks
        /// "Location".
        /// </summary>
        public static string GetInventoryByWarehouseLocation
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetInventoryByWarehouseLocation_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetInventoryByWarehouseLocation_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetInventoryByWarehouseLocation_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetInventoryByWarehouse_&lt;suffix&gt;]"; same three-way
        /// provider check as the other getters, uppercasing only for the DB2 provider.
        /// </summary>
        public static string GetInventoryByWarehouse
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetInventoryByWarehouse_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetInventoryByWarehouse_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetInventoryByWarehouse_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetAllTechnicianAssignments, a different procedure from the one
        /// returned by GetTechnicianAssignments, so the two properties are not interchangeable.
        /// </summary>
        public static string GetAllTechnicianAssignments
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetAllTechnicianAssignments_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetAllTechnicianAssignments_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetAllTechnicianAssignments_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetAllAdvanceSearchTechnician_&lt;suffix&gt;]"; for
        /// example, owner "dbo" and suffix "S1" under DB2 give
        /// "[DBO].[ESERVICEPLUS_GETALLADVANCESEARCHTECHNICIAN_S1]".
        /// </summary>
        public static string GetAllAdvanceSearchTechnician
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetAllAdvanceSearchTechnician_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetAllAdvanceSearchTechnician_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetAllAdvanceSearchTechnician_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetEmployeeDetails with the eServicePlus suffix; separate from
        /// GetEmployeeData, which uses the eServiceTech prefix and suffix.
        /// </summary>
        public static string GetEmployeeDetails
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetEmployeeDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetEmployeeDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetEmployeeDetails_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// The procedure name here is "eServicePlus_Shift_GetAll_", not "GetShifts", so a search by
        /// property name alone will not find the procedure it resolves to.
        /// </summary>
        public static string GetShifts
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_Shift_GetAll_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_Shift_GetAll_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_Shift_GetAll_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetTechnicianAssignments; compare GetAllTechnicianAssignments and
        /// GetTechnicianAssignmentReport, which resolve to other procedures.
        /// </summary>
        public static string GetTechnicianAssignments
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetTechnicianAssignments_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetTechnicianAssignments_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetTechnicianAssignments_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_InsertSOSAssignment_&lt;suffix&gt;]"; the getter only
        /// produces the name and performs no database work itself.
        /// </summary>
        public static string InsertSOSAssignment
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_InsertSOSAssignment_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_InsertSOSAssignment_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_InsertSOSAssignment_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_UpdateSOSAssignment; paired by name with InsertSOSAssignment but
        /// built independently with the same owner and suffix.
        /// </summary>
        public static string UpdateSOSAssignment
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_UpdateSOSAssignment_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_UpdateSOSAssignment_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_UpdateSOSAssignment_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_DeallocateSOS_&lt;suffix&gt;]", uppercased in full when
        /// the provider is exactly "IBM.Data.DB2".
        /// </summary>
        public static string DeallocateSOS
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_DeallocateSOS_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_DeallocateSOS_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_DeallocateSOS_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetSchHours; the property name and the procedure stem match, so only
        /// the prefix and suffix are added.
        /// </summary>
        public static string GetSchHours
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSchHours_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSchHours_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetSchHours_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetWorkorderSchedule_&lt;suffix&gt;]"; with owner "dbo"
        /// and suffix "S1" on SqlClient the result is
        /// "[dbo].[eServicePlus_GetWorkorderSchedule_S1]".
        /// </summary>
        public static string GetWorkorderSchedule
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetWorkorderSchedule_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetWorkorderSchedule_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetWorkorderSchedule_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetWorkorderStatusCount with the eServicePlus suffix; any provider
        /// other than DB2 leaves the casing as written.
        /// </summary>
        public static string GetWorkorderStatusCount
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetWorkorderStatusCount_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetWorkorderStatusCount_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetWorkorderStatusCount_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetCompanyList_&lt;suffix&gt;]"; a null suffix leaves
        /// "GetCompanyList_]" with an empty tail.
        /// </summary>
        public static string GetCompanyList
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetCompanyList_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetCompanyList_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetCompanyList_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetServiceCenterByCompany rather than a name ending in
        /// "GetServiceCenter"; the property name drops the "ByCompany" part.
        /// </summary>
        public static string GetServiceCenter
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceCenterByCompany_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceCenterByCompany_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceCenterByCompany_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetSOSDetailsMapView, one of three MapView procedures whose getters
        /// share the same owner and suffix.
        /// </summary>
        public static string GetSOSDetailsMapView
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSOSDetailsMapView_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSOSDetailsMapView_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetSOSDetailsMapView_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetTechnicianDetailsMapView_&lt;suffix&gt;]"; distinct
        /// from GetTechnicianDetails, which omits "MapView".
        /// </summary>
        public static string GetTechnicianDetailsMapView
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetTechnicianDetailsMapView_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetTechnicianDetailsMapView_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetTechnicianDetailsMapView_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetEquipmentDetailsMapView; under DB2 with suffix "S1" the result is
        /// "[DBO].[ESERVICEPLUS_GETEQUIPMENTDETAILSMAPVIEW_S1]" for owner "dbo".
        /// </summary>
        public static string GetEquipmentDetailsMapView
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetEquipmentDetailsMapView_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetEquipmentDetailsMapView_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetEquipmentDetailsMapView_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetServiceCenterAddress_&lt;suffix&gt;]"; not the same
        /// procedure as GetServiceCenter or GetServiceCenterShiftTimings.
        /// </summary>
        public static string GetServiceCenterAddress
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceCenterAddress_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceCenterAddress_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceCenterAddress_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetServiceOrderSegmentDetails with the eServicePlus suffix and the
        /// usual DB2-only uppercasing.
        /// </summary>
        public static string GetServiceOrderSegmentDetails
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceOrderSegmentDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceOrderSegmentDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceOrderSegmentDetails_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetServiceTaskDetails; the property name says
        /// "ServiceOrderTasks" but the procedure stem does not.
        /// </summary>
        public static string GetServiceOrderTasks
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceTaskDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceTaskDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceTaskDetails_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_GetResourcesAssigned, so the procedure name does not follow the
        /// property name "GetServiceAssignments".
        /// </summary>
        public static string GetServiceAssignments
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetResourcesAssigned_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetResourcesAssigned_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetResourcesAssigned_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetServiceOrderSkillDetails; GetEmployeeSkills and
        /// GetEmployeeAllSkills name other skill procedures.
        /// </summary>
        public static string GetServiceSkills
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceOrderSkillDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceOrderSkillDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceOrderSkillDetails_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetSkillSetGeneralSetting, a stem that differs from the
        /// property name.
        /// </summary>
        public static string GetServiceSkillsSettings
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSkillSetGeneralSetting_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSkillSetGeneralSetting_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetSkillSetGeneralSetting_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetWarrantyInformation; the property name drops "Information".
        /// </summary>
        public static string GetWarranty
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetWarrantyInformation_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetWarrantyInformation_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetWarrantyInformation_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetServicePlanningDetails; the property name drops "Details".
        /// </summary>
        public static string GetServicePlanning
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServicePlanningDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServicePlanningDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServicePlanningDetails_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetDepartmentAddress_&lt;suffix&gt;]"; the stem matches
        /// the property name.
        /// </summary>
        public static string GetDepartmentAddress
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetDepartmentAddress_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetDepartmentAddress_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetDepartmentAddress_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Resolves to eServicePlus_GetEquipmentLocation even though the property is called
        /// GetEquipmentAddress.
        /// </summary>
        public static string GetEquipmentAddress
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetEquipmentLocation_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetEquipmentLocation_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetEquipmentLocation_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetServiceOrderParts_&lt;suffix&gt;]", uppercased in full
        /// only for the DB2 provider.
        /// </summary>
        public static string GetServiceOrderParts
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceOrderParts_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceOrderParts_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceOrderParts_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_GetSegmentOtherLines; the property name "GetServiceOrderOthers"
        /// does not appear in the procedure name.
        /// </summary>
        public static string GetServiceOrderOthers
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSegmentOtherLines_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSegmentOtherLines_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetSegmentOtherLines_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetEmployeeLocations with the eServicePlus suffix; with owner "dbo",
        /// suffix "S1" and SqlClient: "[dbo].[eServicePlus_GetEmployeeLocations_S1]".
        /// </summary>
        public static string GetEmployeeLocations
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetEmployeeLocations_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetEmployeeLocations_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetEmployeeLocations_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetUnallocatedServiceOrders_&lt;suffix&gt;]"; the stem
        /// matches the property name.
        /// </summary>
        public static string GetUnallocatedServiceOrders
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetUnallocatedServiceOrders_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetUnallocatedServiceOrders_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetUnallocatedServiceOrders_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetTechnicianAllocation; distinct from GetOverallocationReport, which
        /// names a report procedure.
        /// </summary>
        public static string GetTechnicianAllocation
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetTechnicianAllocation_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetTechnicianAllocation_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetTechnicianAllocation_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetTechnicianDetails_&lt;suffix&gt;]"; compare
        /// GetTechnicianDetailsMapView, which appends "MapView".
        /// </summary>
        public static string GetTechnicianDetails
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetTechnicianDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetTechnicianDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetTechnicianDetails_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetStagingSOSData; this and the getters below drop the blank lines
        /// between branches but keep the same three-way logic.
        /// </summary>
        public static string GetStagingSOSData
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetStagingSOSData_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetStagingSOSData_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetStagingSOSData_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// First of the ForAutoComp getters, each building
        /// "[owner].[eServicePlus_Get&lt;X&gt;ForAutoComp_&lt;suffix&gt;]"; this one uses X =
        /// "SOS".
        /// </summary>
        public static string GetSOSForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSOSForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSOSForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetSOSForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetEquipForAutoComp_&lt;suffix&gt;]"; all ForAutoComp
        /// names share the eServicePlus suffix.
        /// </summary>
        public static string GetEquipForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetEquipForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetEquipForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetEquipForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetUnitNoForAutoComp; under DB2 with owner "dbo" and suffix "S1":
        /// "[DBO].[ESERVICEPLUS_GETUNITNOFORAUTOCOMP_S1]".
        /// </summary>
        public static string GetUnitNoForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetUnitNoForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetUnitNoForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetUnitNoForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetModelForAutoComp_&lt;suffix&gt;]" with the same
        /// provider check as its neighbours.
        /// </summary>
        public static string GetModelForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetModelForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetModelForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetModelForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetSerialNoForAutoComp; the stem keeps the abbreviation "SerialNo"
        /// exactly as written.
        /// </summary>
        public static string GetSerialNoForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSerialNoForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSerialNoForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetSerialNoForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetCustForAutoComp_&lt;suffix&gt;]"; distinct from
        /// GetInvToCustForAutoComp.
        /// </summary>
        public static string GetCustForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetCustForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetCustForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetCustForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetManufForAutoComp; the stem is used as written, so any rename must
        /// match the procedure text exactly.
        /// </summary>
        public static string GetManufForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetManufForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetManufForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetManufForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetJobForAutoComp_&lt;suffix&gt;]", uppercased only when
        /// the provider is exactly "IBM.Data.DB2".
        /// </summary>
        public static string GetJobForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetJobForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetJobForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetJobForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetComponentForAutoComp with the eServicePlus suffix.
        /// </summary>
        public static string GetComponentForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetComponentForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetComponentForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetComponentForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetInvToCustForAutoComp_&lt;suffix&gt;]"; a separate
        /// procedure from GetCustForAutoComp.
        /// </summary>
        public static string GetInvToCustForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetInvToCustForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetInvToCustForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetInvToCustForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// The property is spelled "Forman" but the procedure text is
        /// "eServicePlus_GetForemanForAutoComp_", so renaming the property does not change the
        /// procedure it names.
        /// </summary>
        public static string GetFormanForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetForemanForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetForemanForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetForemanForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetWorkSiteAddrForAutoComp_&lt;suffix&gt;]"; the stem
        /// keeps "Addr" as written.
        /// </summary>
        public static string GetWorkSiteAddrForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetWorkSiteAddrForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetWorkSiteAddrForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetWorkSiteAddrForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetSCForAutoComp; with owner "dbo", suffix "S1" and SqlClient:
        /// "[dbo].[eServicePlus_GetSCForAutoComp_S1]".
        /// </summary>
        public static string GetSCForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSCForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSCForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetSCForAutoComp_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Last ForAutoComp getter, building
        /// "[owner].[eServicePlus_GetSegDescForAutoComp_&lt;suffix&gt;]".
        /// </summary>
        public static string GetSegDescForAutoComp
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSegDescForAutoComp_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSegDescForAutoComp_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetSegDescForAutoComp_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_Employee_GetAll; GetAllEmployee further down resolves to
        /// eServicePlus_GetAllEmployee, so the two near-identical property names call different
        /// procedures.
        /// </summary>
        public static string GetAllEmployees
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_Employee_GetAll_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_Employee_GetAll_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_Employee_GetAll_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_GetServiceEmployeeSkills, inserting "Service" ahead of the
        /// property's stem.
        /// </summary>
        public static string GetEmployeeSkills
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceEmployeeSkills_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceEmployeeSkills_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceEmployeeSkills_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_GetSkillList; the property name "GetEmployeeAllSkills" does not
        /// appear in the procedure name.
        /// </summary>
        public static string GetEmployeeAllSkills
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSkillList_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSkillList_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetSkillList_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_GetEmpUnstartedAssgnByDays, a stem unrelated to the property
        /// name, so look it up through this mapping.
        /// </summary>
        public static string GetEmployeeAssignment
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetEmpUnstartedAssgnByDays_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetEmpUnstartedAssgnByDays_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetEmpUnstartedAssgnByDays_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetWarehouseAuthorizationDetails_&lt;suffix&gt;]"; paired
        /// with the SaveUpdate getter below.
        /// </summary>
        public static string GetWarehouseAuthorizationDetails
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetWarehouseAuthorizationDetails_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetWarehouseAuthorizationDetails_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetWarehouseAuthorizationDetails_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_SaveUpdateWarehouseAuthorizationDetails with the same owner and
        /// suffix as the read getter above.
        /// </summary>
        public static string SaveUpdateWarehouseAuthorizationDetails
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_SaveUpdateWarehouseAuthorizationDetails_" + sPSuffix + "]";
                }
                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_SaveUpdateWarehouseAuthorizationDetails_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_SaveUpdateWarehouseAuthorizationDetails_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eJob_SaveNotification]" with no suffix and an eJob_ prefix, so changing
        /// any suffix leaves this name unchanged; DB2 gives "[DBO].[EJOB_SAVENOTIFICATION]" for
        /// owner "dbo".
        /// </summary>
        public static string SaveEmailInEtools
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eJob_SaveNotification]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eJob_SaveNotification]").ToUpper();
                }

                return "[" + dBOwner + "].[eJob_SaveNotification]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetRoleById_&lt;suffix&gt;]"; the stem matches the
        /// property name.
        /// </summary>
        public static string GetRoleById
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetRoleById_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetRoleById_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetRoleById_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_FetchPendingNotificationData; the property abbreviates
        /// "Notification" to "Notif".
        /// </summary>
        public static string FetchPendingNotifData
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_FetchPendingNotificationData_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_FetchPendingNotificationData_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_FetchPendingNotificationData_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetSegmentLiveFeed with the eServicePlus suffix and the usual
        /// DB2-only uppercasing.
        /// </summary>
        public static string GetSegmentLiveFeed
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetSegmentLiveFeed_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetSegmentLiveFeed_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetSegmentLiveFeed_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetShiftsByWeek_&lt;suffix&gt;]"; GetShifts resolves to
        /// the separate eServicePlus_Shift_GetAll procedure.
        /// </summary>
        public static string GetShiftsByWeek
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetShiftsByWeek_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetShiftsByWeek_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetShiftsByWeek_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Uses the eServiceTech prefix and suffix instead of the eServicePlus ones and appends
        /// "Id" to the stem: owner "dbo", tech suffix "T2" give
        /// "[dbo].[eServiceTech_GetDeviceId_T2]".
        /// </summary>
        public static string eServiceTech_GetDevice
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetDeviceId_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_GetDeviceId_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_GetDeviceId_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetServiceCenterShiftTimings_&lt;suffix&gt;]" with the
        /// eServicePlus suffix.
        /// </summary>
        public static string GetServiceCenterShiftTimings
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetServiceCenterShiftTimings_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetServiceCenterShiftTimings_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetServiceCenterShiftTimings_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Resolves to eServicePlus_GetAllEmployee, not the eServicePlus_Employee_GetAll procedure
        /// that GetAllEmployees names.
        /// </summary>
        public static string GetAllEmployee
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetAllEmployee_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetAllEmployee_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetAllEmployee_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// eServiceTech name with an "_SP_" segment before the tech suffix: owner "dbo", suffix
        /// "T2" give "[dbo].[eServiceTech_GetServiceActualExecution_SP_T2]".
        /// </summary>
        public static string GetServiceActualExecution
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetServiceActualExecution_SP_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_GetServiceActualExecution_SP_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_GetServiceActualExecution_SP_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServiceTech_GetTechnicianTimesheet_&lt;tech suffix&gt;]"; unaffected
        /// by the eServicePlus suffix.
        /// </summary>
        public static string GetTechnicianTimesheet
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetTechnicianTimesheet_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_GetTechnicianTimesheet_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_GetTechnicianTimesheet_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServiceTech_GetEmployeeData with the tech suffix; separate from the eServicePlus
        /// employee getters above.
        /// </summary>
        public static string GetEmployeeData
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetEmployeeData_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_GetEmployeeData_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_GetEmployeeData_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Like GetServiceActualExecution, this keeps the "_SP_" segment and the tech suffix; the
        /// ToUpper call sits on a continuation line but still covers the whole string.
        /// </summary>
        public static string GetServiceApprovedActualExecution
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetServiceApprovedActualExecution_SP_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_GetServiceApprovedActualExecution_SP_" + sPeTechSuffix + "]")
                        .ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_GetServiceApprovedActualExecution_SP_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServiceTech_UpdateTimelog_&lt;tech suffix&gt;]"; there is no "_SP_"
        /// segment here.
        /// </summary>
        public static string UpdateTimelog
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_UpdateTimelog_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_UpdateTimelog_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_UpdateTimelog_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Includes the "_SP_" segment with the tech suffix; under DB2, owner "dbo" and suffix "T2"
        /// give "[DBO].[ESERVICETECH_GETEMPLOYEETIMEZONE_SP_T2]".
        /// </summary>
        public static string GetEmployeeTimeZone
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetEmployeeTimeZone_SP_" + sPeTechSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    // The return value spans two lines, but the parentheses make ToUpper apply to
                    // the fully joined name.
                    return
                        ("[" + dBOwner + "].[eServiceTech_GetEmployeeTimeZone_SP_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_GetEmployeeTimeZone_SP_" + sPeTechSuffix + "]";
            }
        }
        /// <summary>
        /// Returns to the eServicePlus prefix and suffix:
        /// "[owner].[eServicePlus_GetTechnicianAssignmentReport_&lt;suffix&gt;]".
        /// </summary>
        public static string GetTechnicianAssignmentReport
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetTechnicianAssignmentReport_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetTechnicianAssignmentReport_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetTechnicianAssignmentReport_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetOverallocationReport_&lt;suffix&gt;]"; the stem matches
        /// the property name.
        /// </summary>
        public static string GetOverallocationReport
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetOverallocationReport_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetOverallocationReport_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetOverallocationReport_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Names eServicePlus_GetTechnicianWorkReport with the eServicePlus suffix.
        /// </summary>
        public static string GetTechnicianWorkReport
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetTechnicianWorkReport_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetTechnicianWorkReport_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetTechnicianWorkReport_" + sPSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eServicePlus_GetAgingReport_&lt;suffix&gt;]", uppercased in full only
        /// under the DB2 provider.
        /// </summary>
        public static string GetAgingReport
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetAgingReport_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetAgingReport_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetAgingReport_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetLaborRateTimeUnit; with owner "dbo" and suffix "S1" on SqlClient:
        /// "[dbo].[eServicePlus_GetLaborRateTimeUnit_S1]".
        /// </summary>
        public static string GetLaborRateTimeUnit
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetLaborRateTimeUnit_" + sPSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetLaborRateTimeUnit_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetLaborRateTimeUnit_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Has no suffix, unlike most eServicePlus names, so the result is always
        /// "[owner].[eServicePlus_GetDocumentCount]" apart from DB2 uppercasing.
        /// </summary>
        public static string GetDocumentCount
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetDocumentCount]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetDocumentCount]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetDocumentCount]";
            }
        }
        /// <summary>
        /// The only getter that reads the eScheduler suffix: owner "dbo", scheduler suffix "M3"
        /// give "[dbo].[eScheduler_eServicePlusMigration_M3]".
        /// </summary>
        public static string eServicePlusMigration
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eScheduler_eServicePlusMigration_" + sPeSchedulerSuffix + "]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eScheduler_eServicePlusMigration_" + sPeSchedulerSuffix + "]")
                        .ToUpper();
                }

                return "[" + dBOwner + "].[eScheduler_eServicePlusMigration_" + sPeSchedulerSuffix + "]";
            }
        }
        /// <summary>
        /// Builds "[owner].[eJob_SaveFile]" with no suffix, so only the owner and the DB2 check
        /// affect it.
        /// </summary>
        public static string eToolsSaveFile
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eJob_SaveFile]";
                }

                if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eJob_SaveFile]").ToUpper();
                }

                return "[" + dBOwner + "].[eJob_SaveFile]";
            }
        }

        /// <summary>
        /// From here on the DB2 test is written as else-if; since each earlier branch returns, the
        /// behaviour matches the separate if used above. This one uses the tech suffix:
        /// "[owner].[eServiceTech_CheckTaskStarted_&lt;tech suffix&gt;]".
        /// </summary>
        public static string eServiceTech_CheckTaskStarted
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_CheckTaskStarted_" + sPeTechSuffix + "]";
                }

                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_CheckTaskStarted_" + sPeTechSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServiceTech_CheckTaskStarted_" + sPeTechSuffix + "]";
            }
        }

        /// <summary>
        /// Property says "CheckLaborData" but the procedure is eServicePlus_GetLaborData with the
        /// eServicePlus suffix.
        /// </summary>
        public static string eServicePlus_CheckLaborData
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetLaborData_" + sPSuffix + "]";
                }

                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetLaborData_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetLaborData_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_GetERPCultureCodes_&lt;suffix&gt;]"; under DB2 the owner
        /// and suffix are uppercased too.
        /// </summary>
        public static string GetERPCultureCodes
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetERPCultureCodes_" + sPSuffix + "]";
                }

                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetERPCultureCodes_" + sPSuffix + "]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetERPCultureCodes_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// No suffix is appended, so the result is "[owner].[eServicePlus_GetNLogErrorDetails]"
        /// whatever suffixes the constructor received.
        /// </summary>
        public static string GetNLogErrorDetails
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetNLogErrorDetails]";
                }

                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetNLogErrorDetails]").ToUpper();
                }

                return "[" + dBOwner + "].[eServicePlus_GetNLogErrorDetails]";
            }
        }

        /// <summary>
        /// Names eServicePlus_GetRecentOrdersReport with the eServicePlus suffix; the else-if form
        /// behaves like the plain if chain.
        /// </summary>
        public static string GetRecentOrdersReport
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_GetRecentOrdersReport_" + sPSuffix + "]";
                }
                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_GetRecentOrdersReport_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_GetRecentOrdersReport_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Builds "[owner].[eServicePlus_IsEnableExecutingSC_&lt;suffix&gt;]"; the stem matches the
        /// property name.
        /// </summary>
        public static string IsEnableExecutingSC
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServicePlus_IsEnableExecutingSC_" + sPSuffix + "]";
                }
                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServicePlus_IsEnableExecutingSC_" + sPSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServicePlus_IsEnableExecutingSC_" + sPSuffix + "]";
            }
        }

        /// <summary>
        /// Uses the tech suffix: owner "dbo", suffix "T2" under SqlClient give
        /// "[dbo].[eServiceTech_GetPushIOSFCMValue_T2]", and under DB2 the whole string becomes
        /// uppercase.
        /// </summary>
        public static string eServiceTech_GetPushIOSFCMValue
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                {
                    return "[" + dBOwner + "].[eServiceTech_GetPushIOSFCMValue_" + sPeTechSuffix + "]";
                }
                else if (dBProvider.Equals("IBM.Data.DB2"))
                {
                    return ("[" + dBOwner + "].[eServiceTech_GetPushIOSFCMValue_" + sPeTechSuffix + "]").ToUpper();
                }
                return "[" + dBOwner + "].[eServiceTech_GetPushIOSFCMValue_" + sPeTechSuffix + "]";
            }
        }
    }
}
