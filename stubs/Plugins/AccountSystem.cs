// Replacement of the account-system plug-in (the AS_* types): works on the database `accounts` directly with
// MySqlConnector, one account a row, one field a column. Callbacks come at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using MySqlConnector;
using UnityEngine;

namespace SignInWithGALLALIX
{
	public static class AccountSystemSettings
	{
		/// <summary>The setting EVENTSAPP_DB.</summary>
		public static string ConnectionString = Environment.GetEnvironmentVariable("EVENTSAPP_DB")
			?? "Server=localhost;Port=3306;Database=telterio_accounts;User ID=eventsapp;Password=eventsapp";

		/// <summary>The setting EVENTSAPP_OUTBOX: the mail server's stand-in.</summary>
		public static string Outbox
		{
			get { return Environment.GetEnvironmentVariable("EVENTSAPP_OUTBOX") ?? Path.Combine(Path.GetTempPath(), "eventsapp", "outbox"); }
		}
	}
}

public enum AS_PlayerClass { Mage }

[Serializable]
public class AS_MySQLField
{
	public string name;
	public string stringValue;
}

[Serializable]
public class AS_AccountInfo
{
	public List<AS_MySQLField> fields = new List<AS_MySQLField>();
}

public static class AS_ErrorHandling
{
	public static bool IsAnError(string message) { return message.ToLower().Contains("error"); }
}

public static class AS_Methods
{
	public static void Log(object sender, LogType type, string message)
	{
		if (type == LogType.Error) Debug.LogError(sender + ": " + message);
		else Debug.Log(sender + ": " + message);
	}
}

public static class AS_MySQLFieldMethods
{
	const string couldNotConnect = "Error: Could not connect. Please try again later!";

	public static string GetFieldValue(AS_AccountInfo info, string key)
	{
		AS_MySQLField field = info.fields.Find(f => f.name == key);
		return field == null ? null : field.stringValue;
	}

	public static bool SetFieldValue(AS_AccountInfo info, string key, string value)
	{
		AS_MySQLField field = info.fields.Find(f => f.name == key);
		if (field == null) return false;
		field.stringValue = value;
		return true;
	}

	static string Hash(string password)
	{
		StringBuilder hex = new StringBuilder();
		foreach (byte b in SHA512.HashData(Encoding.UTF8.GetBytes(password))) hex.Append(b.ToString("X2"));
		return hex.ToString();
	}

	public static void TryToLogin(string username, string password, Action<string> callback)
	{
		callback(Run(connection =>
		{
			object id = Command(connection, "SELECT id FROM accounts WHERE username = @p0 AND password = @p1", username, Hash(password)).ExecuteScalar();
			return id == null ? "Error: Invalid Username / Password" : Convert.ToString(id, CultureInfo.InvariantCulture);
		}));
	}

	public static void TryToDownloadRegistrationForm(AS_AccountInfo info, Action<string> callback)
	{
		callback(Run(connection =>
		{
			info.fields.Clear();
			using (MySqlDataReader reader = Command(connection, "SELECT * FROM accounts LIMIT 0").ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++)
				{
					if (reader.GetName(i) != "id") info.fields.Add(new AS_MySQLField { name = reader.GetName(i), stringValue = string.Empty });
				}
			}
			return "Registration form downloaded";
		}));
	}

	public static void TryToRegister(AS_AccountInfo info, Action<string> callback)
	{
		callback(Run(connection =>
		{
			if (Command(connection, "SELECT id FROM accounts WHERE username = @p0", GetFieldValue(info, "username")).ExecuteScalar() != null)
			{
				return "Error: There is already an account with that Username";
			}
			List<string> columns = new List<string>();
			List<object> values = new List<object>();
			foreach (AS_MySQLField field in info.fields)
			{
				if (string.IsNullOrEmpty(field.stringValue) || field.name == "id") continue;
				columns.Add(Quote(field.name));
				values.Add(field.name == "password" ? Hash(field.stringValue) : field.stringValue);
			}
			string[] names = new string[values.Count];
			for (int i = 0; i < names.Length; i++) names[i] = "@p" + i;
			Command(connection, "INSERT INTO accounts (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", names) + ")", values.ToArray()).ExecuteNonQuery();
			return "Registration successful";
		}));
	}

	public static void TryToDownload(AS_AccountInfo info, int id, Action<string> callback)
	{
		callback(Run(connection =>
		{
			using (MySqlDataReader reader = Command(connection, "SELECT * FROM accounts WHERE id = @p0", id).ExecuteReader())
			{
				if (!reader.Read()) return "Error: No account with the id " + id;
				info.fields.Clear();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					info.fields.Add(new AS_MySQLField { name = reader.GetName(i), stringValue = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture) });
				}
			}
			return "Account info downloaded";
		}));
	}

	public static void TryToUpload(AS_AccountInfo info, int id, Action<string> callback)
	{
		callback(Run(connection =>
		{
			List<string> sets = new List<string>();
			List<object> values = new List<object>();
			foreach (AS_MySQLField field in info.fields)
			{
				if (field.name == "id") continue;
				sets.Add(Quote(field.name) + " = @p" + values.Count);
				values.Add(field.stringValue);
			}
			if (sets.Count == 0) return "Error: Nothing to upload";
			values.Add(id);
			Command(connection, "UPDATE accounts SET " + string.Join(", ", sets) + " WHERE id = @p" + (values.Count - 1), values.ToArray()).ExecuteNonQuery();
			return "Account info uploaded";
		}));
	}

	public static void TryToRecoverPassword(string email, Action<string> callback)
	{
		callback(Run(connection =>
		{
			object username = Command(connection, "SELECT username FROM accounts WHERE email = @p0", email).ExecuteScalar();
			if (username == null) return "Error: No account with that email";
			Directory.CreateDirectory(SignInWithGALLALIX.AccountSystemSettings.Outbox);
			string mail = Path.Combine(SignInWithGALLALIX.AccountSystemSettings.Outbox, DateTime.UtcNow.Ticks + "-" + email + ".eml");
			File.WriteAllText(mail, "To: " + email + "\nSubject: Password recovery\n\nHello " + username
				+ ",\nsomeone asked to reset the password of your account. Reset code: " + Guid.NewGuid().ToString("N") + "\n");
			return "success";
		}));
	}

	public static void TryToGetSimilar(AS_AccountInfo info, string fieldToCheck, string fieldToReturn, bool includeSelf, List<string> list, Action<string> callback)
	{
		callback(Run(connection =>
		{
			string sql = "SELECT " + Quote(fieldToReturn) + " FROM accounts WHERE " + Quote(fieldToCheck) + " = @p0" + (includeSelf ? string.Empty : " AND id <> @p1");
			list.Clear();
			using (MySqlDataReader reader = Command(connection, sql, GetFieldValue(info, fieldToCheck), GetFieldValue(info, "id")).ExecuteReader())
			{
				while (reader.Read()) list.Add(Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture));
			}
			return "Similar accounts downloaded";
		}));
	}

	static string Quote(string column) { return "`" + column.Replace("`", "``") + "`"; }

	static MySqlCommand Command(MySqlConnection connection, string sql, params object[] values)
	{
		MySqlCommand command = new MySqlCommand(sql, connection);
		for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
		return command;
	}

	static string Run(Func<MySqlConnection, string> work)
	{
		using (MySqlConnection connection = new MySqlConnection(SignInWithGALLALIX.AccountSystemSettings.ConnectionString))
		{
			try
			{
				connection.Open();
			}
			catch (Exception)
			{
				return couldNotConnect;
			}
			try
			{
				return work(connection);
			}
			catch (MySqlException e)
			{
				return "Error: " + e.Message;
			}
		}
	}
}
