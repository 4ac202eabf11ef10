// Helpers for the tests: a new start of the engine stand-in for each test, with its own data folder, and the
// objects every scene holds ("Temp", the "Sistema de eventos" with its NextScreen, the "Camera").
using System;
using System.IO;
using MySqlConnector;
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class AppScene : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "eventsapp-tests", Guid.NewGuid().ToString("N"));
	protected TempStoreData temp;

	protected AppScene()
	{
		Environment.SetEnvironmentVariable("EVENTSAPP_DATA", data);
		Restart();
	}

	/// <summary>A new start of the app: nothing but the data folder stays.</summary>
	protected void Restart()
	{
		EngineLoop.Reset();
		SceneManager.LoadScene("test");
		EngineLoop.Frame();
		temp = Add<TempStoreData>("Temp");
	}

	public void Dispose()
	{
		EngineLoop.Reset();
	}

	protected static string Scene() { return SceneManager.GetActiveScene().name; }

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	protected static T Disabled<T>(string name) where T : Behaviour
	{
		T component = new GameObject(name).AddComponent<T>();
		component.enabled = false;
		return component;
	}

	/// <summary>The scene's "Sistema de eventos" NextScreen (disabled) and its disabled Camera.</summary>
	protected static NextScreen NextScreen() { return Disabled<NextScreen>("Sistema de eventos"); }

	protected static TimedObjectDestruction Camera() { return Disabled<TimedObjectDestruction>("Camera"); }

	protected static Transform Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden.transform;
	}

	protected static Text HiddenText() { return Disabled<Text>("Texto"); }

	/// <summary>Loads the scene and runs its first frame: the objects of the last scene go, Temp stays.</summary>
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		EngineLoop.Frame();
	}

	/// <summary>A form widget: an object with an InputField, a Dropdown, a Toggle, an OpenURL and the component T,
	/// whose fields text, dropdown, toggle and url (where T has them) point at them and whose named flags are on.</summary>
	protected static T Widget<T>(params string[] flags) where T : Component
	{
		GameObject widget = new GameObject("Widget");
		T component = widget.AddComponent<T>();
		foreach (string flag in flags) typeof(T).GetField(flag).SetValue(component, true);
		foreach (Component part in new Component[] { widget.AddComponent<InputField>(), widget.AddComponent<Dropdown>(), widget.AddComponent<Toggle>(), widget.AddComponent<OpenURL>() })
		{
			foreach (string name in new[] { "text", "dropdown", "toggle", "url" })
			{
				System.Reflection.FieldInfo field = typeof(T).GetField(name);
				if (field != null && field.FieldType == part.GetType()) field.SetValue(component, part);
			}
		}
		return component;
	}

	/// <summary>A paged results list (SplitList, SplitEvents, BlogEvents) with its scroll, page texts and buttons,
	/// its hidden "found nothing" and the given result slots.</summary>
	protected static T Pager<T>(string slotsField, params Transform[] slots) where T : Component
	{
		T list = Add<T>("Resultados");
		object[] parts = { Add<ScrollRect>("Scroll"), Hidden("Nada"), slots, Add<Text>("Pagina"), Hidden("Paginas"), Hidden("Subir"), Hidden("Bajar") };
		string[] names = { "scroll", "foundNothing", slotsField, "paginasText", "paginas", "pageUp", "pageDown" };
		for (int i = 0; i < names.Length; i++) typeof(T).GetField(names[i]).SetValue(list, parts[i]);
		return list;
	}

	protected static InputField Field(string text)
	{
		InputField field = Add<InputField>("Campo");
		field.text = text;
		return field;
	}

	protected static bool RunUntil(Func<bool> condition, double seconds = 20) { return EngineLoop.RunUntil(condition, seconds); }

	protected static LoginDB LogInScreen(string username, string password)
	{
		NextScreen next = NextScreen();
		next.bienvenida = true;
		LoginDB login = Add<LoginDB>("Login");
		login.camera = Camera();
		login.nextScreen = next;
		login.nextScreenButton = Add<Button>("Boton");
		login.username = Field(username);
		login.password = Field(password);
		login.errorMessage = HiddenText();
		login.errorConnection = HiddenText();
		EngineLoop.Frame();
		return login;
	}

	/// <summary>A new start that logs in through the log-in screen, which moves on to "blog".</summary>
	protected void LogIn(string username, string password)
	{
		Restart();
		LoginDB login = LogInScreen(username, password);
		login.nextScreen.bienvenida = false;
		login.nextScreen.blog = true;
		login.LogIn();
		Xunit.Assert.True(RunUntil(() => Scene() == "blog"));
	}

	protected static string NewName() { return "u" + Guid.NewGuid().ToString("N").Substring(0, 12); }

	/// <summary>Runs SQL on the app's database with parameters @p0, @p1...; answers the first value.</summary>
	protected static string Read(string name) { return File.ReadAllText(Application.persistentDataPath + @"\" + name); }

	protected static object Sql(string sql, params object[] values)
	{
		using (MySqlConnection connection = new MySqlConnection(AccountSystemSettings.ConnectionString))
		{
			connection.Open();
			MySqlCommand command = new MySqlCommand(sql, connection);
			for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
			return command.ExecuteScalar();
		}
	}

	/// <summary>A registered account; answers its id.</summary>
	protected static int Account(string username, string password, int tipo)
	{
		return Convert.ToInt32(Sql("INSERT INTO accounts (username, password, tipo, nombre) VALUES (@p0, UPPER(SHA2(@p1, 512)), @p2, @p0); SELECT LAST_INSERT_ID()", username, password, tipo));
	}
}
