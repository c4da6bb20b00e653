using System.Net.Http.Json;
using System.Text.Json;
using eService.WebAPI.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using MySqlConnector;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eService.Tests
{
    /// <summary>
    /// The Web API as its Program.cs builds it, over the databases setup.sh loads (tenant T1),
    /// with helpers to call it and to read or change the databases.
    /// </summary>
    public class Api : WebApplicationFactory<TenantController>
    {
        public const string Tenant = "T1";

        /// <summary>Requests keep the property names as written (the API reads them as dictionary keys).</summary>
        public static readonly JsonSerializerOptions AsWritten = new JsonSerializerOptions();

        public HttpClient Client => client ??= CreateClient();
        private HttpClient client;

        public async Task<JsonElement> Get(string path)
        {
            HttpResponseMessage response = await Client.GetAsync(path);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<JsonElement>();
        }

        public async Task<JsonElement> Post(string path, object body) => await Post(Client, path, body);

        /// <summary>Posts with the given client (e.g. a signed-in one); the reply.</summary>
        public static async Task<JsonElement> Post(HttpClient client, string path, object body)
        {
            HttpResponseMessage response = await client.PostAsJsonAsync(path, body, AsWritten);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<JsonElement>();
        }

        /// <summary>Posts with the given client; the reply, or default when the action returns nothing.</summary>
        public static async Task<JsonElement> PostOrDefault(HttpClient client, string path, object body)
        {
            HttpResponseMessage response = await client.PostAsJsonAsync(path, body, AsWritten);
            response.EnsureSuccessStatusCode();
            string text = await response.Content.ReadAsStringAsync();
            return text.Length == 0 ? default : JsonSerializer.Deserialize<JsonElement>(text);
        }

        /// <summary>For what happens in the background: reads up to 50 times, 200 ms apart, until it is not null; null if it never is.</summary>
        public static async Task<T> Eventually<T>(Func<T> read)
        {
            for (int attempt = 0; attempt < 50; attempt++)
            {
                T found = read();
                if (found != null) return found;
                await Task.Delay(200);
            }
            return default;
        }

        /// <summary>A client that carries the token of the seeded super admin.</summary>
        public async Task<HttpClient> SignedIn()
        {
            JsonElement user = await Post("api/User/ValidateUser", new { UserName = "admin", Password = "Admin@123", TenantCode = Tenant });
            HttpClient signedIn = CreateClient();
            signedIn.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", user.GetProperty("jwtToken").GetString());
            return signedIn;
        }

        /// <summary>The texts of the mails the SMTP stand-in received after the given time.</summary>
        public static IEnumerable<string> MailsSince(DateTime since)
        {
            string maildir = Path.Combine(Environment.GetEnvironmentVariable("ESERVICE_MAILDIR") ?? "/tmp/eservice-mail", "new");
            return Directory.GetFiles(maildir).Where(file => File.GetLastWriteTimeUtc(file) >= since).Select(File.ReadAllText);
        }

        /// <summary>The requests (one JSON object each) the outside-services stand-in received after the given time.</summary>
        public static IEnumerable<JsonElement> ExternalRequestsSince(DateTime since)
        {
            string log = Path.Combine(Environment.GetEnvironmentVariable("ESERVICE_EXTERNAL_DIR") ?? "/tmp/eservice-external", "requests.log");
            return File.Exists(log) ? File.ReadAllLines(log).Select(line => JsonSerializer.Deserialize<JsonElement>(line)).Where(request => request.GetProperty("time").GetDateTime() >= since) : Enumerable.Empty<JsonElement>();
        }

        public static string ConnectionString(string database) =>
            $"Server=127.0.0.1;Port=3306;Database={database};User ID=eservice;Password=eservice";

        public static object Scalar(string database, string sql, params (string Name, object Value)[] parameters)
        {
            using MySqlConnection connection = new MySqlConnection(ConnectionString(database));
            connection.Open();
            using MySqlCommand command = new MySqlCommand(sql, connection);
            foreach ((string name, object value) in parameters)
            {
                command.Parameters.AddWithValue(name, value);
            }
            return command.ExecuteScalar();
        }
    }
}
