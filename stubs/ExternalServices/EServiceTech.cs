// Stand-in for eServiceTech's SOAP services: AuthenticationService.svc issues an access token and
// ServiceOrderService.svc gives a technician's labour records of a day, with their segment type,
// read from the plain table LaborTimeRecord of the stand-in database eservice_erp
// (stubs/erp/02_employees.sql; rows that tests and tries put there).
// The replies are written with the client's own contract types, so they read as the client expects.
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using ManageLaborService;
using MySqlConnector;

public static class EServiceTech
{
    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Tempuri = "http://tempuri.org/";
    private const string DataContracts = "http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.DataContracts";

    public static void MapEServiceTech(this WebApplication app, string connectionString)
    {
        app.MapPost("/OrganisationManager/AuthenticationService.svc", async (HttpRequest request) =>
        {
            XElement operation = await Operation(request);
            string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(Value(operation, "employeeno") + "|" + Value(operation, "company")));
            return Reply(new XElement(Tempuri + "GenerateAccessTokenResponse", new XElement(Tempuri + "GenerateAccessTokenResult", token)));
        });

        app.MapPost("/ServiceManager/ServiceOrderService.svc", async (HttpRequest request) =>
        {
            XElement operation = await Operation(request);
            if (operation.Name.LocalName != "GetLaborTimeRecordsWithStartedTasks")
            {
                return Results.BadRequest("The stand-in answers GetLaborTimeRecordsWithStartedTasks only.");
            }
            if (string.IsNullOrEmpty(Value(operation, "accesstoken")))
            {
                return Results.Unauthorized();
            }
            List<LaborTimeRecord> records = new List<LaborTimeRecord>();
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                using MySqlCommand command = new MySqlCommand("SELECT RecordId, Company, ServCntr, ServiceOrderNo, ServiceOrderSegmentNo, Task, Description, StartTime, EndTime, " +
                    "TIMESTAMPDIFF(MINUTE, StartTime, IFNULL(EndTime, StartTime)) / 60.0, IsStarted, LaborRecordStatus, SegmentType " +
                    "FROM LaborTimeRecord WHERE Technician = @EmployeeNo AND Company = @Company AND DATE(StartTime) = DATE(@Day) ORDER BY StartTime", connection);
                command.Parameters.AddWithValue("@EmployeeNo", Value(operation, "EmployeeNo"));
                command.Parameters.AddWithValue("@Company", Value(operation, "company"));
                command.Parameters.AddWithValue("@Day", DateTime.Parse(Value(operation, "entereddateTime")));
                using MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    records.Add(new LaborTimeRecord
                    {
                        LaborTimeRecordID = reader.GetInt32(0), LaborTimeRecordIDSpecified = true,
                        Company = reader.GetString(1), ServiceCenter = reader.GetString(2),
                        ServiceOrderNo = reader.GetString(3), ServiceOrderSegmentNo = reader.GetString(4),
                        TaskCode = reader.GetString(5), Description = reader.GetString(6),
                        StartTime = reader.GetDateTime(7), StartTimeSpecified = true,
                        EndTime = reader.IsDBNull(8) ? default : reader.GetDateTime(8), EndTimeSpecified = !reader.IsDBNull(8),
                        Duration = Convert.ToDouble(reader.GetValue(9)), DurationSpecified = true,
                        IsStarted = reader.GetBoolean(10), IsStartedSpecified = true,
                        LaborRecordStatus = Enum.Parse<LaborTimeRecordLaborStatus>(reader.GetString(11)), LaborRecordStatusSpecified = true,
                        SegmentType = reader.GetString(12)
                    });
                }
            }
            XmlSerializer serializer = new XmlSerializer(typeof(LaborTimeRecord), new XmlRootAttribute("LaborTimeRecord") { Namespace = DataContracts });
            XElement result = new XElement(Tempuri + "GetLaborTimeRecordsWithStartedTasksResult", records.Select(record =>
            {
                XDocument item = new XDocument();
                using (var writer = item.CreateWriter()) serializer.Serialize(writer, record);
                return item.Root;
            }));
            return Reply(new XElement(Tempuri + "GetLaborTimeRecordsWithStartedTasksResponse", result));
        });
    }

    private static async Task<XElement> Operation(HttpRequest request)
    {
        XDocument envelope = await XDocument.LoadAsync(request.Body, LoadOptions.None, CancellationToken.None);
        return envelope.Root.Element(Soap + "Body").Elements().First();
    }

    private static string Value(XElement operation, string name)
    {
        return operation.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
    }

    private static IResult Reply(XElement operationResponse)
    {
        XDocument envelope = new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", operationResponse)));
        return Results.Text(envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
    }
}
