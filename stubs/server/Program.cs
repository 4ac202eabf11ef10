// Stand-in of the app's web server (its PHP scripts and its file store), not the server itself: ASP.NET Core with
// MySqlConnector on the database telterio_accounts. Rows answer as `column:value|column:value;`.
using System.Globalization;
using System.Text;
using MySqlConnector;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
WebApplication app = builder.Build();
// The scripts' SQL is run as given, so a '@' in its text is no parameter.
string connectionString = new MySqlConnectionStringBuilder(Environment.GetEnvironmentVariable("EVENTSAPP_DB")
	?? "Server=localhost;Port=3306;Database=telterio_accounts;User ID=eventsapp;Password=eventsapp") { AllowUserVariables = true }.ConnectionString;
string files = Environment.GetEnvironmentVariable("EVENTSAPP_FILES") ?? Path.Combine(Path.GetTempPath(), "eventsapp", "files");

app.Run(async context =>
{
	HttpRequest request = context.Request;
	IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : null;
	string Value(string key) => form != null && form.ContainsKey(key) ? form[key].ToString() : request.Query[key].ToString();
	string path = Uri.UnescapeDataString(request.Path.Value ?? "/").TrimStart('/');
	try
	{
		switch (path)
		{
			case "eventsearch.php":
			case "profiles.php":
				await context.Response.WriteAsync(Rows(Value("query_db")));
				return;
			case "eventcreate.php":
				Execute(Value("query_db"));
				return;
			case "eventedit.php":
				Execute("UPDATE events SET date = @date, name = @name, text = @text, address = @address, artist_type = @artist_type, "
					+ "artist_style = @artist_style, price = @price, currency = @currency WHERE id = @id",
					("@date", Value("date").Trim('\'')), ("@name", Value("name")), ("@text", Value("text")), ("@address", Value("address")),
					("@artist_type", Value("artist_type")), ("@artist_style", Value("artist_style")), ("@price", Value("price")),
					("@currency", Value("currency")), ("@id", Value("id")));
				return;
			case "eventdelete.php":
				Execute("DELETE FROM events WHERE id = @id", ("@id", Value("id")));
				return;
			case "upload_file.php":
				IFormFile file = form.Files["file"];
				string folder = Path.Combine(files, Value("folder"));
				Directory.CreateDirectory(folder);
				using (FileStream stream = File.Create(Path.Combine(folder, Path.GetFileName(file.FileName))))
				{
					await file.CopyToAsync(stream);
				}
				return;
		}
		string stored = Path.Combine(files, path);
		if (!File.Exists(stored))
		{
			context.Response.StatusCode = 404;
			return;
		}
		await context.Response.SendFileAsync(stored);
	}
	catch (MySqlException e)
	{
		context.Response.StatusCode = 500;
		await context.Response.WriteAsync(e.Message);
	}
});

app.Run();

string Rows(string sql)
{
	using MySqlConnection connection = new MySqlConnection(connectionString);
	connection.Open();
	using MySqlDataReader reader = new MySqlCommand(sql, connection).ExecuteReader();
	StringBuilder rows = new StringBuilder();
	while (reader.Read())
	{
		for (int i = 0; i < reader.FieldCount; i++)
		{
			object value = reader.GetValue(i);
			string text = value is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
			rows.Append(i == 0 ? "" : "|").Append(reader.GetName(i)).Append(':').Append(text);
		}
		rows.Append(';');
	}
	return rows.ToString();
}

void Execute(string sql, params (string name, string value)[] parameters)
{
	using MySqlConnection connection = new MySqlConnection(connectionString);
	connection.Open();
	MySqlCommand command = new MySqlCommand(sql, connection);
	foreach ((string name, string value) in parameters) command.Parameters.AddWithValue(name, value);
	command.ExecuteNonQuery();
}
