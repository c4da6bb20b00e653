// Stand-in for the outside HTTP services the program calls: the SMS gateway, push (FCM, APNs),
// the labour-booking (BDE) service, eServiceTech's SOAP services (EServiceTech.cs), Infor ION's token
// service and IDM's items service (Idm.cs). It listens on
// http://127.0.0.1:5090 and, for the clients that want TLS, https://127.0.0.1:5091 with the
// certificate in $ESERVICE_EXTERNAL_CERT (external.sh makes it and has this machine trust it); the
// tenant's settings point there. It appends every request it is sent, as one JSON line, to
// requests.log in $ESERVICE_EXTERNAL_DIR (default /tmp/eservice-external).
using System.Text.Json;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(kestrel =>
{
    kestrel.Listen(System.Net.IPAddress.Loopback, 5090);
    string certificate = Environment.GetEnvironmentVariable("ESERVICE_EXTERNAL_CERT");
    if (!string.IsNullOrEmpty(certificate))
    {
        kestrel.Listen(System.Net.IPAddress.Loopback, 5091, listen => listen.UseHttps(certificate));
    }
});
WebApplication app = builder.Build();
string directory = Environment.GetEnvironmentVariable("ESERVICE_EXTERNAL_DIR") ?? "/tmp/eservice-external";
Directory.CreateDirectory(directory);
object logLock = new object();

app.Use(async (context, next) =>
{
    context.Request.EnableBuffering();
    string body = await new StreamReader(context.Request.Body).ReadToEndAsync();
    context.Request.Body.Position = 0;
    string line = JsonSerializer.Serialize(new
    {
        time = DateTime.UtcNow,
        method = context.Request.Method,
        path = context.Request.Path.Value,
        query = context.Request.QueryString.Value,
        headers = context.Request.Headers.Where(h => h.Key.StartsWith("apns-") || h.Key is "Authorization" or "Sender" or "Content-Type").ToDictionary(h => h.Key, h => h.Value.ToString()),
        body
    });
    lock (logLock)
    {
        File.AppendAllText(Path.Combine(directory, "requests.log"), line + Environment.NewLine);
    }
    await next();
});

// SMS gateway: every number of the message is reported sent.
app.MapPost("/sms", (JsonElement request) => new
{
    URLMESSAGES = "1 message accepted",
    messageStatus = request.GetProperty("to").EnumerateArray().Select(number => new { receiverNumber = number.GetString(), message = "Sent" })
});

// Push through FCM's HTTP interface: one result per target (each of registration_ids, else the one "to").
app.MapPost("/fcm/send", (JsonElement message) =>
{
    int targets = message.TryGetProperty("registration_ids", out JsonElement ids) ? ids.GetArrayLength() : 1;
    return new { multicast_id = DateTime.UtcNow.Ticks, success = targets, failure = 0, results = Enumerable.Range(0, targets).Select(_ => new { message_id = Guid.NewGuid().ToString() }) };
});

// APNs: the notification for one device is accepted.
app.MapPost("/3/device/{token}", (HttpContext context) =>
{
    context.Response.Headers["apns-id"] = Guid.NewGuid().ToString();
    return Results.Ok();
});

// Labour booking (BDE): the XML of labour lines is accepted.
app.MapPost("/bde", () => Results.Text("OK"));

string erpConnection = Environment.GetEnvironmentVariable("ESERVICE_ERP_CONNECTION") ?? "Server=127.0.0.1;Port=3306;Database=eservice_erp;User ID=eservice;Password=eservice";
app.MapEServiceTech(erpConnection);
app.MapIdm(erpConnection);

app.Run();
