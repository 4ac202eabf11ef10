/*
 * Covers logging in: the opening screen with automatic log-in, the manual LoginDB path, remembered
 * credentials and log-out. Opening builds a CheckFirstLogin and an auto log-in LoginDB that share
 * one NextScreen and one button. Remember drives RememberLogIn with its toggle on or off. Between
 * steps the test calls Restart and expects a rebuilt opening to reach blog when credentials are
 * remembered and iniciar sesion when they are not. Successful log-ins are checked through the
 * shared temp values and the files under data.
 */
using System.IO;
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LogInTests : AppScene
{
	/// <summary>The opening screen: CheckFirstLogin (start on) with the auto log-in LoginDB.</summary>
	void Opening()
	{
		NextScreen next = NextScreen();
		Button button = Add<Button>("Boton");
		button.interactable = false;
		LoginDB login = Add<LoginDB>("Login");
		login.autoLogIn = true;
		login.camera = Camera();
		login.nextScreen = next;
		login.nextScreenButton = button;
		CheckFirstLogin check = Add<CheckFirstLogin>("Check");
		check.start = true;
		check.logIn = login;
		check.nextScreen = next;
		check.nextScreenButton = button;
	}

	/// <summary>The log-in screen's RememberLogIn, as the user leaves "remember" on or off and logs in.</summary>
	static void Remember(string name, bool on)
	{
		RememberLogIn remember = Add<RememberLogIn>("Recordar");
		remember.username = Field(name);
		remember.password = Field("clave");
		remember.remember = Add<Toggle>("Toggle");
		// The toggle is set only after a first frame, and the component is enabled last, so the
		// second frame acts on the chosen value.
		EngineLoop.Frame();
		remember.remember.isOn = on;
		remember.enabled = true;
		EngineLoop.Frame();
	}

	[Fact]
	public void RememberedLogInReachesBlogUntilLogOut()
	{
		string name = NewName();
		int id = Account(name, "clave", 2);
		Remember(name, true);

		Restart();
		Opening();
		Assert.True(RunUntil(() => Scene() == "blog"));
		// The remembered type 2 account lands on blog with its id, type and plain password copied
		// into temp.
		Assert.Equal(id.ToString(), temp.id);
		Assert.Equal("2", temp.currentAccountType);
		Assert.Equal("clave", temp.currentAccountPassword);

		CheckFirstLogin menu = Add<CheckFirstLogin>("Menu");
		EngineLoop.Frame();
		// LogOut is expected to clear temp's id and type and to delete memory.remember. That is
		// why the next opening stops at iniciar sesion.
		menu.LogOut();
		Assert.Equal(string.Empty, temp.id);
		Assert.Equal(string.Empty, temp.currentAccountType);
		Assert.False(File.Exists(Path.Combine(data, "memory.remember")));

		Restart();
		Opening();
		Assert.True(RunUntil(() => Scene() == "iniciar sesion"));

		// "Remember" unticked at a later log-in forgets the remembered one.
		Remember(name, true);
		Restart();
		Remember(name, false);
		Restart();
		Opening();
		Assert.True(RunUntil(() => Scene() == "iniciar sesion"));
	}

	[Fact]
	public void WithoutMemoryTheStartGoesToLogIn()
	{
		Opening();
		Assert.True(RunUntil(() => Scene() == "iniciar sesion"));
		Assert.Equal(string.Empty, temp.id);
	}

	[Fact]
	public void LogInFillsTempAndMovesOn()
	{
		string name = NewName();
		int id = Account(name, "secreto", 1);
		LoginDB login = LogInScreen(name, "secreto");
		login.LogIn();
		Assert.True(RunUntil(() => Scene() == "bienvenida"));
		Assert.Equal(id.ToString(), temp.id);
		Assert.Equal("1", temp.currentAccountType);
		Assert.Equal("secreto", temp.currentAccountPassword);
		// Besides temp, the id is also written to Local\CurrentID.
		Assert.Equal(id.ToString(), File.ReadAllText(data + @"\Local\CurrentID"));
		Assert.False(login.errorMessage.enabled);
	}

	[Fact]
	public void WrongPasswordShowsErrorMessage()
	{
		string name = NewName();
		Account(name, "secreto", 1);
		LoginDB login = LogInScreen(name, "otra");
		login.LogIn();
		// The condition is never true, so this only waits 0.3 for any delayed reaction before the
		// checks.
		EngineLoop.RunUntil(() => false, 0.3);
		Assert.True(login.errorMessage.enabled);
		Assert.False(login.errorConnection.enabled);
		Assert.Equal("test", Scene());
		Assert.Equal(string.Empty, temp.id);
	}

	[Fact]
	public void UnreachableDatabaseShowsErrorConnection()
	{
		string connection = AccountSystemSettings.ConnectionString;
		// Port 1 points the connection at a port expected to refuse connections. The finally block
		// restores the shared setting whatever the assertions do.
		AccountSystemSettings.ConnectionString = "Server=localhost;Port=1;Database=telterio_accounts;User ID=eventsapp;Password=eventsapp";
		try
		{
			LoginDB login = LogInScreen("ana", "secreto");
			login.LogIn();
			Assert.True(login.errorConnection.enabled);
			Assert.False(login.errorMessage.enabled);
		}
		finally
		{
			AccountSystemSettings.ConnectionString = connection;
		}
	}
}
