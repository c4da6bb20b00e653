// Stand-in for Infor ION's token service and Infor Document Management's (IDM) REST items service,
// as IdmManager calls them: a token for the resource-owner password grant (connect/token), item
// upload (items) and item search (items/search), and the file of an item (the url a search gives).
// Uploaded items are kept in the tables IdmItem and IdmItemAttr of the stand-in database
// eservice_erp (stubs/erp/documents.sql), where the XI procedure eServicePlus_GetDocumentCount
// counts them too. A search matches the items of the entity whose attributes equal the values of
// all its arguments (operator "="), newest first.
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.StaticFiles;
using MySqlConnector;

public static class Idm
{
    public static void MapIdm(this WebApplication app, string connectionString)
    {
        app.MapPost("/idm/connect/token", async (HttpRequest request) =>
        {
            IFormCollection form = await request.ReadFormAsync();
            string clientId = form["client_id"];
            string basic = request.Headers.Authorization.ToString();
            if (basic.StartsWith("Basic "))
            {
                clientId = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6))).Split(':')[0];
            }
            if (form["grant_type"] != "password" || string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(form["username"]) || string.IsNullOrEmpty(form["password"]))
            {
                return Results.BadRequest(new { error = "invalid_grant" });
            }
            string token = Convert.ToBase64String(Encoding.UTF8.GetBytes("idm|" + clientId + "|" + form["username"] + "|" + Guid.NewGuid()));
            return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 7200 });
        });

        app.MapPost("/idm/api/items", async (HttpRequest request) =>
        {
            if (!Authorized(request))
            {
                return Results.Unauthorized();
            }
            JsonElement item = (await JsonSerializer.DeserializeAsync<JsonElement>(request.Body)).GetProperty("item");
            JsonElement resource = item.GetProperty("resrs").GetProperty("res")[0];
            string entityName = item.GetProperty("entityName").GetString();
            string fileName = resource.GetProperty("filename").GetString();
            if (!new FileExtensionContentTypeProvider().TryGetContentType(fileName, out string mimeType))
            {
                mimeType = "application/octet-stream";
            }
            using MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            using MySqlCommand insert = new MySqlCommand("INSERT INTO IdmItem (Pid, EntityName, FileName, MimeType, Content, CreatedTS, LastChangedTS) " +
                "VALUES (UUID(), @EntityName, @FileName, @MimeType, @Content, UTC_TIMESTAMP(), UTC_TIMESTAMP())", connection);
            insert.Parameters.AddWithValue("@EntityName", entityName);
            insert.Parameters.AddWithValue("@FileName", fileName);
            insert.Parameters.AddWithValue("@MimeType", mimeType);
            insert.Parameters.AddWithValue("@Content", Convert.FromBase64String(resource.GetProperty("base64").GetString()));
            insert.ExecuteNonQuery();
            long id = insert.LastInsertedId;
            using MySqlCommand setPid = new MySqlCommand("UPDATE IdmItem SET Pid = CONCAT(EntityName, '-', Id, '-1-LATEST') WHERE Id = @Id", connection);
            setPid.Parameters.AddWithValue("@Id", id);
            setPid.ExecuteNonQuery();
            foreach (JsonElement attr in item.GetProperty("attrs").GetProperty("attr").EnumerateArray())
            {
                using MySqlCommand insertAttr = new MySqlCommand("INSERT INTO IdmItemAttr (ItemId, Name, Value) VALUES (@Id, @Name, @Value)", connection);
                insertAttr.Parameters.AddWithValue("@Id", id);
                insertAttr.Parameters.AddWithValue("@Name", attr.GetProperty("name").GetString());
                insertAttr.Parameters.AddWithValue("@Value", attr.GetProperty("value").GetString());
                insertAttr.ExecuteNonQuery();
            }
            return Results.Json(new { item = Items(connection, request, "i.Id = @Id", ("@Id", id)).Single() });
        });

        app.MapPost("/idm/api/items/search", async (HttpRequest request) =>
        {
            if (!Authorized(request))
            {
                return Results.Unauthorized();
            }
            JsonElement query = (await JsonSerializer.DeserializeAsync<JsonElement>(request.Body)).GetProperty("queries").GetProperty("query")[0];
            List<(string Key, string Value)> arguments = query.GetProperty("arguments").GetProperty("argument").EnumerateArray()
                .Select(argument => (argument.GetProperty("key").GetString(), argument.GetProperty("value").GetString())).ToList();
            using MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            List<Item> found = Items(connection, request, "i.EntityName = @Entity", ("@Entity", query.GetProperty("entities").GetString()))
                .Where(item => arguments.All(argument => item.attrs.attr.Any(attr => string.Equals(attr.name, argument.Key, StringComparison.OrdinalIgnoreCase) && attr.value == argument.Value)))
                .ToList();
            int offset = int.TryParse(request.Query["$offset"], out int o) ? o : 0;
            int limit = int.TryParse(request.Query["$limit"], out int l) ? l : found.Count;
            return Results.Json(new { items = new { searchXQuery = "", searchCount = found.Count.ToString(), item = found.Skip(offset).Take(limit) }, count = found.Count });
        });

        app.MapGet("/idm/api/items/{pid}/resource", (string pid) =>
        {
            using MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            using MySqlCommand select = new MySqlCommand("SELECT Content, MimeType, FileName FROM IdmItem WHERE Pid = @Pid", connection);
            select.Parameters.AddWithValue("@Pid", pid);
            using MySqlDataReader reader = select.ExecuteReader();
            return reader.Read() ? Results.File((byte[])reader["Content"], reader.GetString(1), reader.GetString(2)) : Results.NotFound();
        });
    }

    /// <summary>A request carries a token of connect/token as its Bearer token.</summary>
    private static bool Authorized(HttpRequest request)
    {
        string authorization = request.Headers.Authorization.ToString();
        try
        {
            return authorization.StartsWith("Bearer ") && Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(7))).StartsWith("idm|");
        }
        catch (FormatException)
        {
            return false;
        }
    }

    /// <summary>The kept items that meet the condition, newest first, in IDM's JSON shape.</summary>
    private static List<Item> Items(MySqlConnection connection, HttpRequest request, string condition, (string Name, object Value) parameter)
    {
        List<Item> items = new List<Item>();
        using (MySqlCommand select = new MySqlCommand("SELECT i.Id, i.Pid, i.EntityName, i.FileName, LENGTH(i.Content), i.CreatedTS, i.LastChangedTS, i.MimeType FROM IdmItem i " +
            "WHERE " + condition + " ORDER BY i.LastChangedTS DESC, i.Id DESC", connection))
        {
            select.Parameters.AddWithValue(parameter.Name, parameter.Value);
            using MySqlDataReader reader = select.ExecuteReader();
            while (reader.Read())
            {
                string pid = reader.GetString(1);
                string url = $"{request.Scheme}://{request.Host}/idm/api/items/{Uri.EscapeDataString(pid)}/resource";
                items.Add(new Item(reader.GetInt32(0).ToString(), pid, reader.GetString(2), reader.GetString(3), reader.GetInt64(4).ToString(),
                    reader.GetDateTime(5).ToString("yyyy-MM-ddTHH:mm:ssZ"), reader.GetDateTime(6).ToString("yyyy-MM-ddTHH:mm:ssZ"),
                    new AttrList(new List<Attr>()), new ResList(new List<Res> { new Res("", url, reader.GetString(7)) })));
            }
        }
        foreach (Item item in items)
        {
            using MySqlCommand selectAttrs = new MySqlCommand("SELECT a.Name, a.Value FROM IdmItemAttr a WHERE a.ItemId = @Id ORDER BY a.Name", connection);
            selectAttrs.Parameters.AddWithValue("@Id", item.id);
            using MySqlDataReader reader = selectAttrs.ExecuteReader();
            while (reader.Read())
            {
                item.attrs.attr.Add(new Attr(reader.GetString(0), "1", reader.GetString(0), reader.IsDBNull(1) ? null : reader.GetString(1)));
            }
        }
        return items;
    }

    public record Attr(string name, string type, string qual, string value);
    public record AttrList(List<Attr> attr);
    public record Res(string name, string url, string mimetype);
    public record ResList(List<Res> res);
    public record Item(string id, string pid, string entityName, string displayName, string size, string createdTS, string lastChangedTS, AttrList attrs, ResList resrs);
}
