/*
 * Checks the account text files kept under the persistent data path by driving components through
 * engine frames and then reading back what they wrote. GetInfo logs in, sets one NextScreen flag
 * from the account type and waits for the scene GetInfoDB moves to, so the profile readers created
 * afterwards show the database values. Modifier wires one input widget to a SaveAccount through an
 * AccountModifer flag, and LocalLogIn builds a LogIn screen that the second test runs against the
 * files it just saved. Each file is a newline-separated record, compared either as a whole string
 * or as a prefix.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalFilesTests : AppScene
{
	/// <summary>
	/// tipo sets exactly one flag: 1 sets artista, 2 sets local and 3 sets bienvenida. Any other
	/// value leaves all three false.
	/// </summary>
	void GetInfo(string name, int tipo, string scene)
	{
		LogIn(name, "clave");
		NextScreen next = NextScreen();
		next.artista = tipo == 1;
		next.local = tipo == 2;
		next.bienvenida = tipo == 3;
		Add<GetInfoDB>("Info").camera = Camera();
		// The target scene differs by type, so reaching it shows that GetInfoDB read the flag that
		// was set above.
		Assert.True(RunUntil(() => Scene() == scene));
	}

	[Fact]
	public void GetInfoWritesTheFilesThatTheProfileReadersShow()
	{
		string artist = NewName();
		int id = Account(artist, "clave", 1);
		// The row is given known values so each reader can be checked. estilo 4 should come back
		// as dropdown index 4, and equipo_sonido 1 as both a sentence and a ticked toggle.
		Sql("UPDATE accounts SET nombre = 'Los Rayos', estilo = 4, localidad = 9, equipo_sonido = 1, youtube = 'https://video.example/v' WHERE id = @p0", id);
		GetInfo(artist, 1, "perfil artista");
		// The name and the account type 1 are expected as the first two lines.
		Assert.StartsWith(artist + "\n1\n", Read(@"Local\CurrentAccount"));
		ArtistProfileInformationRead name = Widget<ArtistProfileInformationRead>("name");
		ArtistProfileInformationRead style = Widget<ArtistProfileInformationRead>("edit", "style");
		ArtistProfileInformationRead soundShown = Widget<ArtistProfileInformationRead>("soundEquip");
		ArtistProfileInformationRead soundEdited = Widget<ArtistProfileInformationRead>("edit", "soundEquip");
		ArtistProfileInformationRead video = Widget<ArtistProfileInformationRead>("video");
		// The widgets are looked up first, then one frame runs before their contents are checked.
		EngineLoop.Frame();
		Assert.Equal("Los Rayos", name.text.text);
		Assert.Equal(4, style.dropdown.value);
		Assert.Equal("Disponen de un equipo de sonido.", soundShown.text.text);
		Assert.True(soundEdited.toggle.isOn);
		Assert.Equal("https://video.example/v", video.url.URL);

		string venue = NewName();
		id = Account(venue, "clave", 2);
		// aforo is stored as the string '300' and read back as text, while localidad 5 becomes
		// dropdown index 5.
		Sql("UPDATE accounts SET direccion = 'Calle Mayor 1', aforo = '300', localidad = 5 WHERE id = @p0", id);
		GetInfo(venue, 2, "perfil local");
		LocalProfileInformationRead address = Widget<LocalProfileInformationRead>("edit", "direction");
		LocalProfileInformationRead aforo = Widget<LocalProfileInformationRead>("aforo");
		LocalProfileInformationRead localidad = Widget<LocalProfileInformationRead>("edit", "localidad");
		EngineLoop.Frame();
		Assert.Equal("Calle Mayor 1", address.text.text);
		Assert.Equal("300", aforo.text.text);
		Assert.Equal(5, localidad.dropdown.value);

		string spectator = NewName();
		Account(spectator, "clave", 3);
		GetInfo(spectator, 3, "bienvenida");
		// For a type 3 account, GetInfo is expected to leave no .edit profile file.
		Assert.False(File.Exists(Application.persistentDataPath + @"\Accounts\" + spectator + ".edit"));
	}

	/// <summary>
	/// flag names a public AccountModifer field that is set to true by reflection. A misspelt name
	/// makes GetField return null, and SetValue then throws. set configures the T component before
	/// the modifier is attached beside it.
	/// </summary>
	static void Modifier<T>(SaveAccount account, string flag, System.Action<T> set) where T : Component
	{
		GameObject widget = new GameObject("Campo");
		set(widget.AddComponent<T>());
		AccountModifer modifier = widget.AddComponent<AccountModifer>();
		modifier.account = account;
		typeof(AccountModifer).GetField(flag).SetValue(modifier, true);
	}

	LogIn LocalLogIn(NextScreen next, string name, string password)
	{
		// The component is created disabled and enabled only after every reference is assigned, so
		// its first frame sees them all.
		LogIn login = Disabled<LogIn>("Entrar");
		login.login = Field(name);
		login.password = Field(password);
		login.invalidName = HiddenText();
		login.invalidPass = HiddenText();
		login.evento = next;
		login.camera = Camera();
		login.enabled = true;
		EngineLoop.Frame();
		return login;
	}

	[Fact]
	public void SavedRegistrationAndEditLetTheLocalLogInIn()
	{
		string name = NewName();
		SaveAccount registration = Disabled<SaveAccount>("Registro");
		registration.registration = true;
		Modifier<InputField>(registration, "username", f => f.text = name);
		Modifier<InputField>(registration, "password", f => f.text = "clave");
		Modifier<InputField>(registration, "email", f => f.text = "yo@mail.example");
		// A ticked venue toggle is expected to show up as account type 2 in CurrentAccount below.
		Modifier<Toggle>(registration, "venueAccount", t => t.isOn = true);
		EngineLoop.Frame();
		// One frame runs with the modifiers in place before the SaveAccount is enabled, and the
		// next frame produces the files.
		registration.enabled = true;
		EngineLoop.Frame();
		// The password is kept as its upper-case hex SHA-512, not as typed.
		string hash = Sql("SELECT UPPER(SHA2('clave', 512))").ToString();
		Assert.Equal("0\n" + name + "\n" + hash + "\nyo@mail.example\n\n0\n1\n0\n", Read(@"Accounts\" + name + ".registration"));
		Assert.Equal(name + "\n2\n", Read(@"Local\CurrentAccount"));
		// The remembered password is stored as the same hash as in the registration file.
		Assert.StartsWith(name + "\n" + hash + "\n", Read(@"Local\memory.remember"));

		SaveAccount edit = Disabled<SaveAccount>("Editar");
		Modifier<InputField>(edit, "name", f => f.text = "Sala Sol");
		Modifier<Toggle>(edit, "venueAccount", t => t.isOn = true);
		Modifier<InputField>(edit, "direction", f => f.text = "Calle Mayor 1");
		Modifier<Toggle>(edit, "soundEquip", t => t.isOn = true);
		EngineLoop.Frame();
		edit.enabled = true;
		EngineLoop.Frame();
		Assert.StartsWith("Sala Sol\n0\n0\nCalle Mayor 1\n\n0\n\n1\n0\n", Read(@"Accounts\" + name + ".edit"));

		NextScreen next = NextScreen();
		// An unknown name should show only invalidName. A known name with the wrong password
		// should show only invalidPass and deactivate the LogIn object. The right password should
		// lead to bienvenida.
		LogIn unknown = LocalLogIn(next, "nadie", "clave");
		Assert.True(unknown.invalidName.enabled);
		LogIn wrong = LocalLogIn(next, name, "mala");
		Assert.True(wrong.invalidPass.enabled);
		Assert.False(wrong.invalidName.enabled);
		Assert.False(wrong.gameObject.activeSelf);
		LocalLogIn(next, name, "clave");
		Assert.True(RunUntil(() => Scene() == "bienvenida"));
	}

	[Fact]
	public void CurrentAccountAndRegistrationModiferRewriteTheAccountFiles()
	{
		string name = NewName();
		string path = Application.persistentDataPath + @"\";
		// The files are written directly, so the reads below depend only on CurrentAccount and
		// RegistrationModifer.
		Directory.CreateDirectory(path + @"Accounts\");
		Directory.CreateDirectory(path + @"Local\");
		File.WriteAllText(path + @"Accounts\" + name + ".registration", "0\n" + name + "\nclave\nyo@mail.example\notro@mail.example\n1\n0\n0\n");
		File.WriteAllText(path + @"Local\memory.remember", name + "\nclave\n1\n");
		CurrentAccount current = Add<CurrentAccount>("Cuenta");
		current.username = Field(name);
		EngineLoop.Frame();
		// The expected text holds the name, a 1, then the password and both addresses taken from
		// the registration file.
		Assert.Equal(name + "\n1\nclave\nyo@mail.example\notro@mail.example\n0\n", Read(@"Local\CurrentAccount"));

		RegistrationModifer modifer = Add<RegistrationModifer>("Modificar");
		RegistrationField email = Add<RegistrationField>("Email");
		email.email = true;
		email.field = Field("nuevo@mail.example");
		email.registrationModifer = modifer;
		EngineLoop.Frame();
		// The modifier is expected to be disabled after the first frame. Enabling it again makes
		// it replace the email in the fourth line of the registration file.
		Assert.False(modifer.enabled);
		modifer.enabled = true;
		EngineLoop.Frame();
		Assert.Equal("0\n" + name + "\nclave\nnuevo@mail.example\notro@mail.example\n1\n0\n0\n", Read(@"Accounts\" + name + ".registration"));

		CurrentAccount modified = Add<CurrentAccount>("Cuenta");
		// With modify set and the modifier given, CurrentAccount is expected to pick up the
		// changed email.
		modified.modify = true;
		modified.registrationModifer = modifer;
		EngineLoop.Frame();
		Assert.Equal(name + "\n1\nclave\nnuevo@mail.example\notro@mail.example\n0\n", Read(@"Local\CurrentAccount"));
	}
}
