/*
 * Runs the profile screens against a live database and file servers. Each test creates accounts
 * through Account and Sql, wires Unity components by hand, and steps the engine loop with Frame or
 * RunUntil, because reads, uploads and scene changes finish over later frames. It then checks the
 * UI and the stored rows. Components learn which profile to show through shared `temp` state
 * (idToSearchProfile, profilesToSearch), and which scene to open through the NextScreen flag set
 * before saving or searching. LoggedIn, LikesAndStars, Search, Results and Lists build the setups
 * that several tests repeat.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : AppScene
{
	/// <summary>
	/// Creates an account with the shared password and the given profile type number, logs in as
	/// it, and returns its id so tests can read its rows back with Sql.
	/// </summary>
	int LoggedIn(int tipo)
	{
		string name = NewName();
		int id = Account(name, "clave", tipo);
		LogIn(name, "clave");
		return id;
	}

	[Fact]
	public void EditFormIsFilledAndStored()
	{
		int id = Account(NewName(), "clave", 1);
		// The values are written before login so that the edit widgets read them from the database
		// when they start.
		Sql("UPDATE accounts SET tipo_perfil = 2, estilo = 5, equipo_sonido = 1, sobre_ti = 'Rock' WHERE id = @p0", id);
		// The username is read back from the row because NewName's result was not kept.
		LogIn(Sql("SELECT username FROM accounts WHERE id = @p0", id).ToString(), "clave");
		// The artista flag decides the scene that saving opens, and the end of this test waits for
		// "perfil artista".
		NextScreen().artista = true;
		GetFieldDB name = Widget<GetFieldDB>("edit", "name"), type = Widget<GetFieldDB>("edit", "type");
		GetFieldDB style = Widget<GetFieldDB>("edit", "style"), sound = Widget<GetFieldDB>("edit", "soundEquip");
		GetFieldDB about = Widget<GetFieldDB>("edit", "aboutYou");
		UpdateDB update = Add<UpdateDB>("Guardar");
		// Once wired, ActiveStyleProfile hands the style widget's dropdown to UpdateDB as
		// estiloProfile, as the Assert.Same below checks.
		style.gameObject.AddComponent<ActiveStyleProfile>().sistemaDeEventos = update;
		update.camera = Camera();
		update.imageUploader = Add<UploadProfileImage>("Foto");
		update.nameProfile = name.text;
		update.tipoProfile = type.dropdown;
		update.localidadProfile = Add<Dropdown>("Localidad");
		update.direccionProfile = Field("Calle Falsa 1");
		update.contactoProfile = Field("yo@mail.example");
		update.honorarioProfile = Add<Dropdown>("Honorario");
		update.aforoProfile = Field("100");
		update.equipoSonidoProfile = sound.toggle;
		update.tecnicoSonidoProfile = Add<Toggle>("Tecnico");
		update.sobreTiProfile = about.text;
		// The five link fields share one empty InputField.
		update.videoProfile = update.facebookProfile = update.twitterProfile = update.instagramProfile = update.googleProfile = Field(string.Empty);
		// Two frames let the widgets load the stored values and the style component pass its
		// dropdown before anything is asserted.
		EngineLoop.Frame();
		EngineLoop.Frame();
		Assert.Equal(2, type.dropdown.value);
		Assert.Equal(5, style.dropdown.value);
		Assert.True(sound.toggle.isOn);
		Assert.Equal("Rock", about.text.text);
		Assert.Same(style.dropdown, update.estiloProfile);

		// Only the name and the style change, so the stored row must keep type 2, sound equipment
		// 1 and "Rock" from the setup.
		name.text.text = "Los Rayos";
		style.dropdown.value = 7;
		update.UpdateInfo();
		Assert.True(RunUntil(() => Scene() == "perfil artista"));
		// direccion and aforo are wrapped in CONCAT('-', …) because CONCAT gives NULL for a NULL
		// column and CONCAT_WS would then drop that field. A bare '-' in the expected string
		// therefore means an empty string was stored, and avatar stays 0.
		Assert.Equal("Los Rayos|2|7|1|Rock|yo@mail.example|-|-|0", Sql("SELECT CONCAT_WS('|', nombre, tipo_perfil, estilo, equipo_sonido, sobre_ti, email_contacto, CONCAT('-', direccion), CONCAT('-', aforo), avatar) FROM accounts WHERE id = @p0", id));
	}

	[Fact]
	public void ProfilePhotoIsCroppedScaledUploadedAndShown()
	{
		int id = LoggedIn(1);
		UploadProfileImage upload = Add<UploadProfileImage>("Foto");
		upload.pathPHP = "http://www.profiles-server.example/upload_file.php";
		upload.pathFile = "profile_image";
		GalleryOpener gallery = Add<GalleryOpener>("Galeria");
		gallery.photo = Add<RawImage>("Vista");
		gallery.uploadScript = upload;
		EngineLoop.Frame();
		// Opening the gallery must leave a 48×48 preview in the RawImage and mark the uploader as
		// holding a texture.
		gallery.OpenGallery();
		Assert.Equal(48, gallery.photo.texture.width);
		Assert.Equal(48, gallery.photo.texture.height);
		Assert.True(upload.haveTexture);
		// The uploaded image is scaled to a width of 512, whatever the 48-pixel preview size.
		upload.UploadImage();
		Assert.Equal(512, upload.profileImage.width);
		string url = "http://www.profile-host.example/profile_image/" + id + ".png";
		// The upload is posted to one server but published on another host as "<id>.png", so the
		// test polls until fetching that URL returns no error.
		Assert.True(RunUntil(() => new WWW(url).error == null));

		// avatar = 1 marks the own account as having a photo, and the freshly created account
		// searched next has none.
		Sql("UPDATE accounts SET avatar = 1 WHERE id = @p0", id);
		temp.idToSearchProfile = Account(NewName(), "clave", 2).ToString();
		GetFieldDB own = Add<GetFieldDB>("Avatar"), other = Add<GetFieldDB>("Avatar");
		// own reads the logged-in account's avatar and other reads the searched profile's, so only
		// own should download the 512-wide image, while other falls back to its default texture.
		own.own = other.search = own.avatar = other.avatar = true;
		own.downloader = Add<DownloadProfileImage>("Descarga");
		other.downloader = Add<DownloadProfileImage>("Descarga");
		own.downloader.avatarImage = Add<RawImage>("Imagen");
		other.downloader.avatarImage = Add<RawImage>("Imagen");
		other.downloader.defaultAvatarImage = new Texture2D(1, 1);
		Assert.True(RunUntil(() => own.downloader.avatarImage.texture != null && own.downloader.avatarImage.texture.width == 512));
		Assert.Equal(url, own.downloader.url);
		Assert.Same(other.downloader.defaultAvatarImage, other.downloader.avatarImage.texture);
	}

	[Fact]
	public void SearchedProfileIsShownWithItsLinks()
	{
		LoggedIn(1);
		int venue = Account(NewName(), "clave", 2);
		// Instagram is stored as a bare handle while the other links are full URLs, and each
		// opener is checked against its form.
		Sql("UPDATE accounts SET nombre = 'Sala Sol', equipo_sonido = 1, likes = 3, visitas = 7, facebook = 'https://www.facebook.com/salasol', twitter = 'https://twitter.com/salasol', instagram = 'salasol', youtube = 'https://video.example/sol' WHERE id = @p0", venue);
		temp.idToSearchProfile = venue.ToString();
		GetFieldDB name = Widget<GetFieldDB>("search", "name"), sound = Widget<GetFieldDB>("soundEquip"), likes = Widget<GetFieldDB>("likes");
		GetFieldDB visits = Widget<GetFieldDB>("visits"), facebook = Widget<GetFieldDB>("facebook"), twitter = Widget<GetFieldDB>("twitter");
		// The chain links the widgets in the order name, sound, likes, visits, facebook, twitter,
		// instagram, video, and a single frame later the asserted ones hold their values.
		name.chain = sound;
		sound.chain = likes;
		likes.chain = visits;
		visits.chain = facebook;
		facebook.chain = twitter;
		GetFieldDB instagram = Widget<GetFieldDB>("instagram"), video = Widget<GetFieldDB>("video");
		twitter.chain = instagram;
		instagram.chain = video;
		sound.disponenEquipoSonido = Add<Text>("Si").transform;
		sound.noDisponenEquipoSonido = Add<Text>("No").transform;
		facebook.url.FB = true;
		facebook.url.button = Add<Button>("Facebook");
		// The button starts non-interactable, and the stored facebook link must turn it on.
		facebook.url.button.interactable = false;
		twitter.url.TW = true;
		name.buttonNextScreen = Add<NextScreenModifer>("Ver");
		EngineLoop.Frame();
		Assert.Equal("Sala Sol", name.text.text);
		Assert.True(sound.disponenEquipoSonido.gameObject.activeSelf);
		Assert.False(sound.noDisponenEquipoSonido.gameObject.activeSelf);
		Assert.Equal("3", likes.text.text);
		Assert.Equal("7", visits.text.text);
		Assert.True(facebook.url.button.interactable);
		Assert.True(name.buttonNextScreen.perfilLocalView);
		// OpenFB first opens the app URI built from the handle after the last slash ("salasol"),
		// then falls back to the stored web URL within the limit of 3 given to RunUntil.
		facebook.url.OpenFB();
		Assert.Equal("fb://page/salasol", Application.lastOpenedURL);
		Assert.True(RunUntil(() => Application.lastOpenedURL == "https://www.facebook.com/salasol", 3));
		twitter.url.OpenTW();
		Assert.Equal("twitter://user?screen_name=salasol", Application.lastOpenedURL);
		// The bare instagram handle goes straight into the app URI, while the video link is opened
		// exactly as stored.
		instagram.url.OpenIG();
		Assert.Equal("instagram://user?username=salasol", Application.lastOpenedURL);
		video.url.OpenYT();
		Assert.Equal("https://video.example/sol", Application.lastOpenedURL);

		Load("resultados buscador local");
		NextScreen().perfilLocalView = true;
		CurrentViewProfile view = Add<CurrentViewProfile>("Ver perfil");
		view.camera = Camera();
		view.idToRead = Add<GetFieldDB>("Resultado");
		view.idToRead.currentID = "7";
		// The id is cleared first so the last assert proves CurrentViewProfile copied currentID
		// "7" into it while switching to "perfil local ver".
		temp.idToSearchProfile = string.Empty;
		Assert.True(RunUntil(() => Scene() == "perfil local ver"));
		Assert.Equal("7", temp.idToSearchProfile);
	}

	[Fact]
	public void SpecificProfileReadersFillFromTheServer()
	{
		int venue = Account(NewName(), "clave", 2);
		Sql("UPDATE accounts SET nombre = 'Sala Sol', tipo_perfil = 3, tecnico_sonido = 1, youtube = 'x' WHERE id = @p0", venue);
		// complete gets no idToRead of its own, so the searched id is set before any reader is
		// added.
		temp.idToSearchProfile = venue.ToString();
		RReadSpecificProfile primary = Add<RReadSpecificProfile>("Nombre");
		primary.primary = true;
		primary.idToRead = venue.ToString();
		primary.key = "nombre";
		primary.stringToModify = Field(string.Empty);
		RReadSpecificProfile technician = Add<RReadSpecificProfile>("Tecnico");
		technician.secondary = true;
		technician.primaryID = primary;
		technician.key = "tecnico_sonido";
		technician.siTecnico = Add<Text>("Si").transform;
		technician.noTecnico = Add<Text>("No").transform;
		RReadSpecificProfile video = Add<RReadSpecificProfile>("Video");
		video.secondary = true;
		video.primaryID = primary;
		video.key = "youtube";
		video.yt = Add<OpenURL>("YT").transform;
		video.yt.gameObject.AddComponent<Button>();
		// The primary reader lists the two secondary readers it fills, and each secondary points
		// back at it through primaryID.
		primary.secondaryObjects = new[] { technician.transform, video.transform };
		RReadSpecificProfile complete = Add<RReadSpecificProfile>("Tipo");
		complete.completeProfile = true;
		complete.key = "tipo_perfil";
		complete.dropdownToModify = Add<Dropdown>("Tipo");
		// tipo_perfil 3 must reach the dropdown and "Sala Sol" the name field. The readers finish
		// on later frames, so both conditions are polled.
		Assert.True(RunUntil(() => complete.dropdownToModify.value == 3 && primary.stringToModify.text.Length > 0));
		Assert.True(RunUntil(() => !technician.noTecnico.gameObject.activeSelf));
		Assert.Equal("Sala Sol", primary.stringToModify.text);
		Assert.True(technician.siTecnico.gameObject.activeSelf);
		// The stored youtube value "x" must leave the video button non-interactable.
		Assert.True(RunUntil(() => !video.yt.GetComponent<Button>().interactable));
	}

	/// <summary>The viewed profile's likes and stars.</summary>
	LikesDB LikesAndStars()
	{
		LikesDB likes = Add<LikesDB>("Likes");
		likes.likeField = Field(string.Empty);
		likes.likeButton = Add<Button>("Like");
		likes.stars = Add<StarsDB>("Stars");
		// The stars component is added disabled and linked back to likes before the two frames
		// run.
		likes.stars.enabled = false;
		likes.stars.likes = likes;
		likes.stars.fillStar = new Sprite();
		likes.stars.emptyStar = new Sprite();
		likes.stars.star1 = Add<Image>("1");
		likes.stars.star2 = Add<Image>("2");
		likes.stars.star3 = Add<Image>("3");
		likes.stars.star4 = Add<Image>("4");
		likes.stars.star5 = Add<Image>("5");
		likes.stars.buttons = new[] { Add<Button>("Votar") };
		// Two frames let the like count and star votes load before the component is returned.
		EngineLoop.Frame();
		EngineLoop.Frame();
		return likes;
	}

	[Fact]
	public void LikeIsGivenAndTakenBack()
	{
		int own = LoggedIn(3);
		int artist = Account(NewName(), "clave", 1);
		Sql("UPDATE accounts SET likes = 4 WHERE id = @p0", artist);
		// An id already liked that ends in the artist's stays when the artist's like is taken back.
		Sql("UPDATE accounts SET likes_own = @p0 WHERE id = @p1", "1" + artist + ",", own);
		temp.idToSearchProfile = artist.ToString();
		LikesDB likes = LikesAndStars();
		Assert.Equal("4", likes.likeField.text);
		Assert.True(likes.likeButton.interactable);
		// GiveLike toggles. With 4 likes, the first call gives 5 and appends "<artist>," to
		// likes_own. The second call gives 4 again and removes only that entry, leaving
		// "1<artist>,".
		likes.GiveLike();
		Assert.Equal("5", likes.likeField.text);
		Assert.Equal("5|1" + artist + "," + artist + ",", Sql("SELECT CONCAT((SELECT likes FROM accounts WHERE id = @p0), '|', likes_own) FROM accounts WHERE id = @p1", artist, own));
		likes.GiveLike();
		Assert.Equal("4", likes.likeField.text);
		Assert.Equal("4|1" + artist + ",", Sql("SELECT CONCAT((SELECT likes FROM accounts WHERE id = @p0), '|', likes_own) FROM accounts WHERE id = @p1", artist, own));
	}

	[Fact]
	public void StarsShowTheRoundedAverageAndMoveTheUsersStar()
	{
		int own = LoggedIn(3);
		int artist = Account(NewName(), "clave", 1);
		// One 1-star vote and two 4-star votes average (1 + 8) / 3 = 3, so stars one to three are
		// filled and star four is empty.
		Sql("UPDATE accounts SET 1_star = 1, 4_star = 2 WHERE id = @p0", artist);
		temp.idToSearchProfile = artist.ToString();
		StarsDB stars = LikesAndStars().stars;
		Assert.Equal(3f, stars.starsOfID);
		Assert.Same(stars.fillStar, stars.star3.sprite);
		Assert.Same(stars.emptyStar, stars.star4.sprite);
		// The user's 5 is remembered in oldStar and added to the votes, giving (1 + 8 + 5) / 4 =
		// 3.5, which shows four filled stars.
		stars.Give5Star();
		Assert.Equal("5", stars.oldStar);
		Assert.Same(stars.fillStar, stars.star4.sprite);
		// Give2Star moves the user's vote from 5 to 2, giving counts 1, 1, 2, 0. The average (1 +
		// 2 + 8) / 4 = 2.75 empties star four, and star_own records "_<artist>:2,".
		stars.Give2Star();
		Assert.Equal("1|1|2|0|_" + artist + ":2,", Sql("SELECT CONCAT_WS('|', (SELECT CONCAT_WS('|', 1_star, 2_star, 4_star, 5_star) FROM accounts WHERE id = @p0), star_own) FROM accounts WHERE id = @p1", artist, own));
		Assert.Same(stars.emptyStar, stars.star4.sprite);
	}

	string Search(System.Action<SearchProfilesDB> filters)
	{
		// Opens the artist search, applies the caller's filter values, copies every widget into
		// the query through the Update calls, and runs it. The matching ids come back in
		// temp.profilesToSearch as "id;" entries once the results scene opens.
		Load("buscador artista");
		NextScreen().resultadosBuscadorArtista = true;
		SearchProfilesDB search = Add<SearchProfilesDB>("Buscar");
		search.camera = Camera();
		search.key = "id";
		search.table = "accounts";
		search.nombre = Field(string.Empty);
		search.tipoPerfil = Add<Dropdown>("Tipo");
		search.localidad = Add<Dropdown>("Localidad");
		search.honorario = Add<Dropdown>("Honorario");
		// ActiveStyleSearch supplies the search's estiloPerfil dropdown, which the filter lambdas
		// set later.
		Add<Dropdown>("Estilo").gameObject.AddComponent<ActiveStyleSearch>().search = search;
		EngineLoop.Frame();
		filters(search);
		search.UpdateName();
		search.UpdateTipoPerfil();
		search.UpdateEstiloPerfil();
		search.UpdateLocalidad();
		search.UpdateHonorario();
		search.StartQuerry();
		Assert.True(RunUntil(() => Scene() == "resultados buscador artista"));
		return temp.profilesToSearch;
	}

	[Fact]
	public void SearchFiltersProfilesByNameAndFields()
	{
		string tag = NewName();
		// A random localidad keeps these three accounts apart from rows left by other runs.
		int localidad = new System.Random().Next(100000, 999999);
		int first = Account(NewName(), "clave", 1), second = Account(NewName(), "clave", 1), venue = Account(NewName(), "clave", 2);
		// 5_star = id − first gives first 0, and gives second more because it was created later.
		// The expected "second;first" order follows from that. The venue, created with type 2, is
		// left out by conditionTipoCuenta "1".
		Sql("UPDATE accounts SET tipo_perfil = 2, estilo = 3, localidad = @p0, honorario = 4, 5_star = id - @p1 WHERE id IN (@p1, @p2, @p3)", localidad, first, second, venue);
		Sql("UPDATE accounts SET nombre = @p0 WHERE id = @p1", "Los " + tag, first);
		Assert.Equal(first + ";", Search(s => s.nombre.text = "Los " + tag));
		Assert.Equal(second + ";" + first + ";", Search(s =>
		{
			s.conditionTipoCuenta = "1";
			s.tipoPerfil.value = 2;
			s.estiloPerfil.value = 3;
			s.localidad.value = localidad;
			s.honorario.value = 4;
		}));
	}

	SplitList Results()
	{
		// Two name widgets make a page of two results.
		SplitList list = Pager<SplitList>("profiles", Widget<GetFieldDB>("name").transform, Widget<GetFieldDB>("name").transform);
		EngineLoop.Frame();
		return list;
	}

	[Fact]
	public void ResultsArePagedAndQueryEnablesTheSearch()
	{
		string[] names = { NewName(), NewName(), NewName(), NewName() };
		int[] ids = System.Array.ConvertAll(names, n => Account(n, "clave", 1));
		temp.profilesToSearch = string.Join(";", ids) + ";";
		SplitList list = Results();
		// Returns the name shown in slot i, or "-" when the slot is hidden.
		System.Func<int, string> shown = i => list.profiles[i].gameObject.activeSelf ? list.profiles[i].GetComponent<InputField>().text : "-";
		Assert.True(RunUntil(() => shown(0) == names[0] && shown(1) == names[1]));
		// With four ids at two per page, the first page offers only pageUp, and the second offers
		// only pageDown.
		Assert.True(list.pageUp.gameObject.activeSelf);
		Assert.False(list.pageDown.gameObject.activeSelf);
		list.PageUp();
		list.FillPage();
		Assert.Equal("2", list.paginasText.text);
		Assert.True(RunUntil(() => shown(0) == names[2] && shown(1) == names[3]));
		Assert.False(list.pageUp.gameObject.activeSelf);
		Assert.True(list.pageDown.gameObject.activeSelf);

		// A new search opens on its first page.
		Assert.Equal(ids[1] + ";", Search(s => s.nombre.text = names[1]));
		list = Results();
		Assert.Equal("1", list.paginasText.text);
		Assert.True(RunUntil(() => shown(0) == names[1]));

		Load("resultados");
		temp.profilesToSearch = string.Empty;
		// An empty result string must show foundNothing, while the single id "7;" fills the first
		// slot.
		Assert.True(Results().foundNothing.gameObject.activeSelf);
		Load("resultados");
		temp.profilesToSearch = "7;";
		list = Results();
		Assert.False(list.foundNothing.gameObject.activeSelf);
		Assert.True(list.profiles[0].gameObject.activeSelf);

		// Both components start disabled. QueryDB posts its query to the URL and then enables the
		// linked search, which also bumps visitas from 0 to 1.
		SearchProfilesDB search = Disabled<SearchProfilesDB>("Buscar");
		QueryDB post = Disabled<QueryDB>("Consulta");
		post.search = search;
		post.URL = "http://www.profiles-service.example/profiles.php";
		post.Query = "UPDATE accounts SET visitas = visitas + 1 WHERE id = " + ids[0];
		post.enabled = true;
		Assert.True(RunUntil(() => search.enabled));
		Assert.Equal(1, Sql("SELECT visitas FROM accounts WHERE id = @p0", ids[0]));
	}

	[Fact]
	public void AccountListsAreUploadedAndDownloaded()
	{
		UploadAndDownload dummer = Add<UploadAndDownload>("Subidas");
		Add<CreateList>("Lista");
		DummyCreator creator = Add<DummyCreator>("Listas");
		creator.dummer = dummer;
		EngineLoop.Frame();
		// The calls that each upload schedules a second later run no second round.
		Assert.True(System.Threading.Tasks.Task.Run(() => EngineLoop.RunUntil(() => false, 2)).Wait(30000));
		// After the generated uploads, the local list file is left empty.
		Assert.Equal(0, new System.IO.FileInfo(Application.persistentDataPath + "/list.list").Length);
		Assert.True(RunUntil(() => !dummer.IsUploading, 300));
		WWW last = new WWW("http://www.profiles-server.example/AccountLists/1/36/8/0/7/list.list");
		Assert.Null(last.error);
		Assert.Equal(string.Empty, last.text);

		string first = NewName() + ".txt", second = NewName() + ".txt";
		// The list names two profile files, and its folder 1/40/2/3/4 matches the values Lists(40,
		// 4) sets: account type 1, localidad 40, type 2, style 3, honorario 4.
		dummer.UploadBytes(creator.urlPHP, "AccountLists/1/40/2/3/4/", "list.list", System.Text.Encoding.UTF8.GetBytes(first + "\n" + second + "\n"));
		dummer.UploadBytes(creator.urlPHP, "Artistas/", first, new byte[] { 1 });
		dummer.UploadBytes(creator.urlPHP, "Artistas/", second, new byte[] { 2 });
		Assert.True(RunUntil(() => !dummer.IsUploading));
		int saved = 0;
		System.Action<string> count = path => saved++;
		UploadAndDownload.onSaved += count;
		DownloadFiltredList download = Lists(40, 4);
		// A timeout of 1 is set on the camera before the test waits for the results scene.
		download.camera.timeOut = 1;
		Assert.True(RunUntil(() => Scene() == "resultados buscador artista"));
		UploadAndDownload.onSaved -= count;
		// The list and its two profiles, each saved once.
		Assert.Equal(3, saved);
		Assert.Equal(new[] { first, second }, download.names);
		Assert.True(System.IO.File.Exists(Application.persistentDataPath + @"/Local\SearchList\Profiles\" + second));
		// A second combination, not uploaded in this test, must still end on the results scene.
		Lists(41, 9);
		Assert.True(RunUntil(() => Scene() == "resultados buscador artista"));
	}

	DownloadFiltredList Lists(int localidad, int honorario)
	{
		// Configures a DownloadFiltredList with account type "1", type 2, style 3 and the given
		// localidad and honorario. It starts nothing itself; the callers wait for the results
		// scene.
		Load("buscador artista");
		NextScreen().resultadosBuscadorArtista = true;
		DownloadFiltredList download = Add<DownloadFiltredList>("Listas");
		download.downloader = Add<UploadAndDownload>("Descargas");
		download.camera = Camera();
		download.tipoDeCuenta = "1";
		download.tipo = Add<Dropdown>("Tipo");
		download.tipo.value = 2;
		download.estilo = Add<Dropdown>("Estilo");
		download.estilo.value = 3;
		download.localidad = Add<Dropdown>("Localidad");
		download.localidad.value = localidad;
		download.honorario = Add<Dropdown>("Honorario");
		download.honorario.value = honorario;
		return download;
	}
}
