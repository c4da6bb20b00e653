/*
 * Unit tests with no API fixture. The DBProperty and DBPropertyLocal constructors set static
 * procedure names that the tests then read. DBHelper.GetCommand turns bracketed names into
 * backtick-quoted ones for stored-procedure commands and leaves text commands unchanged.
 */
using System.Data;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using MySqlConnector;

namespace eService.Tests
{
    /// <summary>The procedure names the data layer builds, and how they reach MariaDB.</summary>
    public class ProcedureNameTests
    {
        [Fact]
        public void NamesCarryOwnerAndSuffixPerProvider()
        {
            // Construction fills the statics. As the three asserts show, each of the three
            // suffixes lands on a different procedure family: v2, t1 and s1.
            new DBProperty("erp", "MySqlConnector", "v2", "t1", "s1");
            Assert.Equal("[erp].[eServicePlus_GetAllServiceOrderSegments_v2]", DBProperty.GetAllServiceOrderSegments);
            Assert.Equal("[erp].[eServiceTech_GetTechnicianTimesheet_t1]", DBProperty.GetTechnicianTimesheet);
            Assert.Equal("[erp].[eScheduler_eServicePlusMigration_s1]", DBProperty.eServicePlusMigration);

            // With the IBM.Data.DB2 provider, the whole name, owner and suffix included, comes out
            // in upper case.
            new DBPropertyLocal("local", "IBM.Data.DB2", "v2");
            Assert.Equal("[LOCAL].[ESERVICEPLUS_GETLOCALIZATIONLIST_V2]", DBPropertyLocal.GetLocalizationList);
        }

        [Fact]
        public void ProcedureCommandsQuoteNamesWithBackticks()
        {
            DBHelper helper = new DBHelper("Server=127.0.0.1");
            using MySqlConnection connection = new MySqlConnection();

            Assert.Equal("`erp`.`eServicePlus_GetShifts_v2`", helper.GetCommand(connection, "[erp].[eServicePlus_GetShifts_v2]", CommandType.StoredProcedure).CommandText);
            // Text commands keep their text, brackets inside string literals included.
            Assert.Equal("SELECT '[x]'", helper.GetCommand(connection, "SELECT '[x]'", CommandType.Text).CommandText);
        }
    }
}
