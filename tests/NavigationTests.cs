/*
 * Covers moving between screens: account-type toggles that set NextScreen flags, the profile each
 * account type leads to, Escape and Home handling through BackButton and PressBack, and a few
 * small helpers and debug panels. Each test builds components with AppScene helpers, advances the
 * engine loop frame by frame, and checks the scene name, the temp scene history or the
 * AndroidJavaObject.calls record. AccountTypeScreen and BackScreen build reusable screens, and
 * Escape presses the key and runs two frames before the checks.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NavigationTests : AppScene
{
	[Fact]
	public void AccountTypeTogglesSetTheFlowFlags()
	{
		NextScreen next = NextScreen();
		AccountTypeToggle types = Add<AccountTypeToggle>("Tipos");
		types.artista = Add<Toggle>("Artista");
		types.local = Add<Toggle>("Local");
		types.publico = Add<Toggle>("Publico");
		types.nextScreen = next;
		types.local.isOn = true;
		EngineLoop.Frame();
		// Exactly one of artistaFirst, localFirst and publico is expected to be true, following
		// the last toggle turned on.
		Assert.Equal(new[] { false, true, false }, new[] { next.artistaFirst, next.localFirst, next.publico });
		types.publico.isOn = true;
		EngineLoop.Frame();
		Assert.Equal(new[] { false, false, true }, new[] { next.artistaFirst, next.localFirst, next.publico });
		// types is disabled so that the next checks reflect only AccountArtist and AccountLocal.
		types.enabled = false;

		AccountArtist artist = Add<AccountArtist>("Artista");
		artist.artist = types.artista;
		artist.script = next.transform;
		AccountLocal local = Add<AccountLocal>("Local");
		local.local = Add<Toggle>("Local");
		local.script = next.transform;
		types.artista.isOn = true;
		EngineLoop.Frame();
		Assert.Equal(new[] { true, false, false }, new[] { next.artistaFirst, next.localFirst, next.publico });
		types.artista.isOn = false;
		local.local.isOn = true;
		EngineLoop.Frame();
		Assert.Equal(new[] { false, true, false }, new[] { next.artistaFirst, next.localFirst, next.publico });
		next.enabled = true;
		// With localFirst set, enabling next is expected to open the first-time venue profile
		// editor.
		Assert.True(RunUntil(() => Scene() == "editar perfil local first"));

		Add<Registration>("Registro");
		Assert.True(RunUntil(() => Scene() == "crear cuenta"));
	}

	PublicProfile AccountTypeScreen(string type)
	{
		// The type is set in temp before the screen is built. The test below maps "1" to perfil
		// artista, "2" to perfil local and "3" to the public message.
		temp.currentAccountType = type;
		NextScreenModifer modifer = Add<NextScreenModifer>("Modificador");
		modifer.sistemaDeEventos = NextScreen();
		PublicProfile profile = Add<PublicProfile>("PerfilPublicoMessage");
		profile.message = Hidden("Mensaje");
		// A short lifetime lets the message disappear within the test's wait.
		profile.lifetime = 0.2f;
		Add<AccountType>("Tipo").nextScreenModifer = modifer;
		Camera();
		EngineLoop.Frame();
		return profile;
	}

	[Fact]
	public void AccountTypeLeadsToTheProfileOrShowsThePublicMessage()
	{
		PublicProfile venue = AccountTypeScreen("2");
		Assert.False(venue.publicProfile);
		venue.StartObject();
		Assert.True(RunUntil(() => Scene() == "perfil local"));

		PublicProfile artist = AccountTypeScreen("1");
		artist.StartObject();
		Assert.True(RunUntil(() => Scene() == "perfil artista"));

		PublicProfile spectator = AccountTypeScreen("3");
		Assert.True(spectator.publicProfile);
		spectator.StartObject();
		Assert.True(spectator.message.gameObject.activeSelf);
		// The message is expected to hide after its lifetime, and the scene stays on perfil
		// artista from the previous step.
		Assert.True(RunUntil(() => !spectator.message.gameObject.activeSelf));
		Assert.Equal("perfil artista", Scene());
	}

	BackButton BackScreen()
	{
		BackButton back = Add<BackButton>("Atras");
		back.nextScreen = NextScreen();
		back.menu = Disabled<MenuOpener>("Menu");
		back.menu.speed = 100;
		PressBack press = Add<PressBack>("PressBack");
		press.message = Hidden("Pulsa otra vez");
		press.lifetime = 0.5f;
		Camera();
		EngineLoop.Frame();
		return back;
	}

	static void Escape()
	{
		Input.Press(KeyCode.Escape);
		EngineLoop.Frame();
		EngineLoop.Frame();
	}

	[Fact]
	public void EscapeGoesBackThroughTheSceneHistory()
	{
		Load("blog");
		Load("buscador");
		Load("resultados buscador artista");
		EngineLoop.Frame();
		// temp keeps a three-scene history, newest first.
		Assert.Equal(new[] { "resultados buscador artista", "buscador", "blog" }, new[] { temp.currentScene, temp.pastScene, temp.pastPastScene });
		BackScreen();
		Escape();
		Assert.True(RunUntil(() => Scene() == "buscador"));
		EngineLoop.Frame();
		// Going back shifts the history down by one, and the oldest slot is left empty rather than
		// refilled.
		Assert.Equal(new[] { "buscador", "blog", string.Empty }, new[] { temp.currentScene, temp.pastScene, temp.pastPastScene });
		BackButton back = BackScreen();
		Escape();
		Assert.True(RunUntil(() => Scene() == "blog"));
		// Once blog is reached, the minimize alert's message is expected to be visible.
		Assert.True(back.minimizeAlert.GetComponent<PressBack>().message.gameObject.activeSelf);
	}

	[Fact]
	public void EscapeClosesMenusAndWindowsAndTwiceMinimizes()
	{
		Load("blog");
		EngineLoop.Frame();
		BackButton back = BackScreen();
		GameObject window = new GameObject("Ventana");
		// The tag identifies the window that Escape is expected to close.
		window.tag = "EventWindow";
		back.menu.enabled = true;
		Assert.True(RunUntil(() => back.menu.opened && !back.menu.enabled));
		// The open menu is expected at a positive x, and the closed menu below -350.
		Assert.True(back.menu.transform.position.x > 0);
		Escape();
		Assert.False(window.activeSelf);
		Assert.True(RunUntil(() => !back.menu.opened && !back.menu.enabled));
		Assert.True(back.menu.transform.position.x < -350);
		// escPressed has to clear before the next Escape counts as a new press.
		Assert.True(RunUntil(() => !back.escPressed, 3));

		Transform message = back.minimizeAlert.GetComponent<PressBack>().message;
		// On blog, the first Escape only shows the message, and a second Escape while it is
		// visible records the moveTaskToBack call.
		Escape();
		Assert.True(message.gameObject.activeSelf);
		Assert.Equal("blog", Scene());
		AndroidJavaObject.calls.Clear();
		Escape();
		Assert.Equal(new[] { "com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)" }, AndroidJavaObject.calls);
		Assert.True(RunUntil(() => !message.gameObject.activeSelf && !back.escPressed, 3));
		AndroidJavaObject.calls.Clear();
		Escape();
		// After the message hides and escPressed clears, a single Escape makes no call.
		Assert.Empty(AndroidJavaObject.calls);

		Add<HomeButton>("Home");
		EngineLoop.Frame();
		Input.Press(KeyCode.Home);
		EngineLoop.Frame();
		// Home is expected to add exactly one Android call of its own.
		Assert.Single(AndroidJavaObject.calls);
	}

	[Fact]
	public void AnimationFlipsAndContentGoesToTheStart()
	{
		AnimationActivator activator = Disabled<AnimationActivator>("Animacion");
		activator.animator = activator.gameObject.AddComponent<Animator>();
		activator.parameter = "abierto";
		activator.enabled = true;
		EngineLoop.Frame();
		// Each enable flips the bool parameter and the component then disables itself, so enabling
		// it twice sets the parameter back to false.
		Assert.True(activator.animator.GetBool("abierto"));
		Assert.False(activator.enabled);
		activator.enabled = true;
		EngineLoop.Frame();
		Assert.False(activator.animator.GetBool("abierto"));

		ContentToStart toStart = Add<ContentToStart>("Inicio");
		toStart.content = toStart.gameObject.AddComponent<RectTransform>();
		toStart.content.position = new Vector3(3, 400, 0);
		toStart.ToStart();
		// Only y is checked, and ToStart is expected to move it from 400 to 0.
		Assert.Equal(0f, toStart.content.position.y);
	}

	[Fact]
	public void MapShowsTheAddressWithItsWords()
	{
		MapsGetLocation location = Add<MapsGetLocation>("Mapa");
		location.address = Field("Calle Mayor 1");
		location.label = Field("Sala Sol");
		location.map = Disabled<GoogleMap>("Google");
		location.map.markers = new[] { new GoogleMapMarker { locations = new[] { new GoogleMapLocation() } } };
		EngineLoop.Frame();
		location.SetMap();
		// Spaces become + in both addresses, while the label drops them entirely.
		Assert.Equal("Calle+Mayor+1", location.map.centerLocation.address);
		Assert.Equal("Calle+Mayor+1", location.map.markers[0].locations[0].address);
		Assert.Equal("SalaSol", location.map.markers[0].label);
		Assert.True(location.map.enabled);
	}

	[Fact]
	public void DebugScreensShowFilesTempAndScreen()
	{
		string path = Application.persistentDataPath + @"\";
		File.WriteAllText(path + @"Local\CurrentAccount", "ana\n1\n");
		File.WriteAllText(path + @"Accounts\ana.edit", "Los Rayos\n0\n");
		checkerBug checker = Add<checkerBug>("Checker");
		checker.currentAccOK = Add<Text>("Cuenta");
		checker.regDataOK = Add<Text>("Registro");
		checker.profileDataOK = Add<Text>("Perfil");
		checker.memoryOK = Add<Text>("Memoria");
		checker.nameAcc = Field(string.Empty);
		checker.anotherNameReturn = Field(string.Empty);
		// found names an existing .edit file and missing does not, so both reader outcomes are
		// checked.
		reader found = Add<reader>("Lector"), missing = Add<reader>("Lector");
		found.text = Field(string.Empty);
		found.textName = Field("ana");
		missing.text = Field(string.Empty);
		missing.textName = Field("nadie");
		tempScreen mirror = Add<tempScreen>("Temp screen");
		mirror.data = temp;
		mirror.id = Field(string.Empty);
		mirror.currentAccountType = mirror.currentAccountPassword = mirror.idToSearchProfile = Field(string.Empty);
		mirror.profilesToSearch = mirror.eventsToSearch = mirror.page = Field(string.Empty);
		temp.id = "42";
		console log = Add<console>("Consola");
		AppPath paths = Add<AppPath>("Rutas");
		paths.teext = Add<Text>("Persistente");
		paths.text = Add<Text>("Datos");
		screenLimit screen = Add<screenLimit>("Pantalla");
		screen.width = Add<Text>("Ancho");
		screen.height = Add<Text>("Alto");
		EngineLoop.Frame();
		log.Log("hola");
		EngineLoop.Frame();

		// The name comes from CurrentAccount's first line. The missing registration and memory
		// files report error, and the present files report OK.
		Assert.Equal("current account data status: OK <<< ana", checker.currentAccOK.text);
		Assert.Equal("registration data status for ana: error", checker.regDataOK.text);
		Assert.Equal("profile data status for ana: OK", checker.profileDataOK.text);
		Assert.Equal("memory data status: error", checker.memoryOK.text);
		Assert.Equal("Los Rayos", checker.anotherNameReturn.text);
		Assert.Equal("Los Rayos", found.text.text);
		Assert.Equal("Error: the file nadie.edit is not found.", missing.text.text);
		Assert.Equal("42", mirror.id.text);
		Assert.Equal(Screen.width, log.window.width);
		// The console window is expected to span the full screen width and a third of its height.
		Assert.Equal(Screen.height / 3, log.window.height);
		Assert.Equal(Application.persistentDataPath, paths.teext.text);
		Assert.Equal(Application.dataPath, paths.text.text);
		Assert.Equal(Screen.width.ToString(), screen.width.text);

		Load("otra");
		// The same console instance is still found after loading another scene.
		Assert.Same(log, GameObject.Find("Consola").GetComponent<console>());
	}
}
