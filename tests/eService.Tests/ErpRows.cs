/*
 * Seeds and removes one isolated service centre in the eservice_erp database. Every query runs
 * through Exec, which binds @C to a random centre code, and every other code is built on that
 * prefix. Tests running at the same time therefore touch different rows, and cleanup can delete by
 * centre or by prefix. The constructor inserts everything in one batch; Dispose deletes rows that
 * carry ServCntr by centre and the rest by code.
 */
namespace eService.Tests
{
    /// <summary>
    /// A service centre of its own in the ERP stand-in (eservice_erp, company 100) with what the
    /// jobs read: a technician and his foreman, a shift and a skill, two orders with a segment each,
    /// two overlapping assignments on 2026-03-02, a warranty and a booked time. All codes start
    /// with the centre's code; disposing removes the rows.
    /// </summary>
    public sealed class ErpRows : IDisposable
    {
        /// <summary>
        /// "T" plus the first five hex digits of a new GUID in upper case, six characters in all,
        /// so concurrent instances are unlikely to share a code.
        /// </summary>
        public readonly string Centre = "T" + Guid.NewGuid().ToString("N")[..5].ToUpperInvariant();
        public string Tech => Centre + "E1";
        public string Foreman => Centre + "F1";
        public string Skill => Centre + "K";
        public string Order1 => Centre + "SO1";
        public string Order2 => Centre + "SO2";
        public string Unit => Centre + "U1";

        /// <summary>
        /// Tom's two assignments on 2 March 2026, 08:00-14:00 and 12:00-17:00, overlap by two
        /// hours. Fred has no foreman, shift or overtime limit.
        /// </summary>
        public ErpRows()
        {
            Exec(@"INSERT INTO ServiceCenter (Company, ServCntr, ServCntrDesc) VALUES ('100', @C, 'Test centre');
                INSERT INTO Employee (Company, EmpCode, EmpName, ServCntr, EmailId, Culture, ForemanCode, ShiftID, MaxOverTime) VALUES
                    ('100', CONCAT(@C, 'E1'), 'Tom Tech', @C, 'tom@test.local', 'en-US', CONCAT(@C, 'F1'), 1, 2),
                    ('100', CONCAT(@C, 'F1'), 'Fred Foreman', @C, 'fred@test.local', 'de-DE', NULL, NULL, NULL);
                INSERT INTO Shift VALUES ('100', @C, 1, '07:00', '16:00');
                INSERT INTO Skill VALUES ('100', CONCAT(@C, 'K'), 'Hydraulics');
                INSERT INTO EmployeeSkill VALUES ('100', CONCAT(@C, 'E1'), CONCAT(@C, 'K'), 'GRP', 0.5);
                INSERT INTO ServiceOrder (Company, SONo, CustCode, CustName, InvToCustName, CustPO, OrderDate, PrmsDate, IsMonthlyOrder) VALUES ('100', CONCAT(@C, 'SO1'), 'C1', 'Customer One', 'Invoice One', 'PO1', '2020-01-10', '2026-02-01', 0),
                    ('100', CONCAT(@C, 'SO2'), 'C2', 'Customer Two', NULL, NULL, UTC_DATE(), NULL, 1);
                INSERT INTO ServiceOrderSegment (Company, SONo, SOSNo, ServCntr, Status, SegDesc, SegmentType, JobDesc, ForemanCode, UnitNo, ModelNo, SerialNo, MachineNo, Priority, EstHours, ActHours, SegmentDate) VALUES
                    ('100', CONCAT(@C, 'SO1'), 1, @C, 'Open', 'Repair', 'Repair', 'Fix pump', CONCAT(@C, 'F1'), CONCAT(@C, 'U1'), 'M1', 'S1', 'MC1', 2, 4, 1, '2020-01-11'),
                    ('100', CONCAT(@C, 'SO2'), 1, @C, 'Planned', 'Check', 'Inspection', 'Check', CONCAT(@C, 'F1'), 'U2', 'M2', 'S2', 'MC2', 1, 2, 0, UTC_DATE());
                INSERT INTO Assignment (Company, SONo, SOSNo, LineNo, EmpCode, SDate, EDate, SchHours, Started) VALUES ('100', CONCAT(@C, 'SO1'), 1, 1, CONCAT(@C, 'E1'), '2026-03-02 08:00', '2026-03-02 14:00', 6, 0),
                    ('100', CONCAT(@C, 'SO2'), 1, 1, CONCAT(@C, 'E1'), '2026-03-02 12:00', '2026-03-02 17:00', 5, 0);
                INSERT INTO Warranty VALUES ('100', CONCAT(@C, 'U1'), 'W1', 'Base warranty', 'CER1', '2025-01-01', NULL, 'Active', 0, 5000);
                INSERT INTO LaborTimeRecord (Company, ServCntr, Technician, Task, StartTime, EndTime) VALUES ('100', @C, CONCAT(@C, 'E1'), 'clk', '2026-03-02 07:00', '2026-03-02 15:30');");
        }

        public void Exec(string sql) => Api.Scalar("eservice_erp", sql, ("@C", Centre));

        public void Dispose()
        {
            // These tables carry ServCntr and are cleared by centre.
            foreach (string table in new[] { "Employee", "Shift", "ServiceOrderSegment", "LaborTimeRecord", "ServiceCenter" })
            {
                Exec($"DELETE FROM {table} WHERE ServCntr = @C");
            }
            // These tables have no centre column, so rows are matched by skill code, employee,
            // order or unit prefix.
            Exec(@"DELETE FROM Skill WHERE SkillCode = CONCAT(@C, 'K');
                DELETE FROM EmployeeSkill WHERE EmpCode LIKE CONCAT(@C, '%');
                DELETE FROM ServiceOrder WHERE SONo LIKE CONCAT(@C, '%');
                DELETE FROM Assignment WHERE SONo LIKE CONCAT(@C, '%');
                DELETE FROM Warranty WHERE UnitNo LIKE CONCAT(@C, '%');");
        }
    }

    /// <summary>Runs the action when disposed.</summary>
    internal sealed class Cleanup(Action action) : IDisposable
    {
        /// <summary>
        /// Calls the captured action on every Dispose; nothing prevents it from running twice.
        /// </summary>
        public void Dispose() => action();
    }
}
