/*
 * Supplies fixed parameter-name strings, each beginning with an at-sign, for data access code to
 * use as named SQL parameters. Each property is static and returns the same literal on every call,
 * so no instance is needed and callers share one spelling of each name.
 */
namespace eService.Data.Local
{
    /// <summary>
    /// Each literal has to match the parameter name the database command declares. Editing one here
    /// renames that parameter for every caller at once, with nothing at compile time to catch a
    /// mismatch.
    /// </summary>
    public class DBParameterLocal
    {
        /// <summary>
        /// Each property has only a getter, so callers cannot reassign a name at run time.
        /// </summary>
        public static string TenantCode
        {
            get { return "@TenantCode"; }
        }
        public static string Culture
        {
            get { return "@Culture"; }
        }
        public static string ERPLanguageCode
        {
            get { return "@ERPLanguageCode"; }
        }
        public static string GMAPLanguageCode
        {
            get { return "@GMAPLanguageCode"; }
        }
        public static string LanguageCode
        {
            get { return "@LanguageCode"; }
        }
        public static string LastSyncDate
        {
            get { return "@LastSyncDate"; }
        }
        public static string Description
        {
            get { return "@Description"; }
        }
        public static string InsertedBy
        {
            get { return "@InsertedBy"; }
        }
        public static string ResourceKeyList
        {
            get { return "@ResourceKeyList"; }
        }
        public static string ResourceValueList
        {
            get { return "@ResourceValueList"; }
        }
        public static string IsForMobileWebList
        {
            get { return "@IsForMobileWebList"; }
        }
        public static string DeleteKeyList
        {
            get { return "@DeleteKeyList"; }
        }
        public static string Session
        {
            get { return "@Session"; }
        }
        public static string Module
        {
            get { return "@Module"; }
        }
        public static string SearchByFilter
        {
            get { return "@SearchByFilter"; }
        }
        public static string SourcePos
        {
            get { return "@SourcePos"; }
        }
        public static string TargetPos
        {
            get { return "@TargetPos"; }
        }
        public static string DynamicDataSourceId
        {
            get { return "@DynamicDataSourceId"; }
        }
    }
}
