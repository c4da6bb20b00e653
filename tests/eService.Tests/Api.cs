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

        public HttpClient Client => client ??= CreateClient();
        private HttpClient client;

        public async Task<JsonElement> Get(string path)
        {
            HttpResponseMessage response = await Client.GetAsync(path);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<JsonElement>();
        }

        public async Task<JsonElement> Post(string path, object body)
        {
            HttpResponseMessage response = await Client.PostAsJsonAsync(path, body);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<JsonElement>();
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
