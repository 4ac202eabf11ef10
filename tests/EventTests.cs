using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests : AppScene
{
	/// <summary>
	/// Creates a fresh tipo-1 account, logs it in through the log-in screen and answers its id,
	/// which tests use as id_user for their events.
	/// </summary>
	int LoggedIn()
	{
		string name = NewName();
		int id = Account(name, "clave", 1);
		LogIn(name, "clave");
		return id;
	}

	/// <summary>
	/// Inserts an event row and answers its id, with date given as "yyyy-MM-dd" text.
	/// LAST_INSERT_ID runs on the same connection in the same command, so it gives this insert's
	/// id.
	/// </summary>
	static int Event(int user, string date, int address = 0, string price = "10", string name = "Concierto")
	{
		return Convert.ToInt32(Sql("INSERT INTO events (id_user, name, text, address, artist_type, artist_style, price, date, currency) VALUES (@p0, @p1, 'Rock', @p2, 2, 3, @p3, @p4, 1); SELECT LAST_INSERT_ID()", user, name, address, price, date));
	}

	/// <summary>
	/// A ReadEvent for the column key that writes into an InputField on its own object. chain, when
	/// given, links it to a reader built earlier.
	/// </summary>
	static ReadEvent Reader(string key, ReadEvent chain = null)
	{
		ReadEvent reader = Add<ReadEvent>("Lector " + key);
		reader.key = key;
		reader.stringToModify = reader.gameObject.AddComponent<InputField>();
		reader.chain = chain;
		return reader;
	}

	/// <summary>The event window: readers[6] starts the chain of the others; the owner's name through GetFieldDB.</summary>
	static ViewEventID Viewer()
	{
		ViewEventID viewer = Add<ViewEventID>("Ver evento");
		// The owner reader writes no text of its own. The owner's name appears in its
		// profileReader, a GetFieldDB widget flagged name.
		ReadEvent owner = Reader("id_user");
		owner.stringToModify = null;
		owner.profileReader = Widget<GetFieldDB>("name");
		// Three readers of the same date column, flagged day, month and year. They split
		// "2099-07-14" into "14", "07" and "2099".
		ReadEvent day = Reader("date", owner), month = Reader("date", day), year = Reader("date", month);
		day.day = month.month = year.year = true;
		ReadEvent text = Reader("text", year), name = Reader("name", text);
		// The order is relied on by the tests: readers[5] is the owner and readers[6] the price.
		// The chain runs from price to name, text, year, month, day and finally owner.
		viewer.readers = new[] { name, text, year, month, day, owner, Reader("price", name) };
		ReadEvent style = Reader("artist_style");
		style.stringToModify = null;
		// The style reader fills a Dropdown, and the ActiveStyle on its object is given the
		// viewer. The object starts hidden, and the viewer test shows it before waiting for
		// viewer.activeStyle.
		style.dropdownToModify = style.gameObject.AddComponent<Dropdown>();
		style.gameObject.AddComponent<ActiveStyle>().storageID = viewer;
		style.gameObject.SetActive(false);
		viewer.styleReaders = new[] { style.transform };
		return viewer;
	}

	[Fact]
	public void EventIsCreatedEditedAndDeleted()
	{
		// The logged-in account's id, later matched against the events' id_user.
		int own = LoggedIn();
		// Flagged editarCalendario, because after the delete the test waits for the "editar
		// calendario" scene.
		NextScreen().editarCalendario = true;
		CreateEvent editor = Add<CreateEvent>("Editor");
		editor.camera = Camera();
		editor.name = Field(string.Empty);
		editor.text = Field(string.Empty);
		editor.price = Field(string.Empty);
		editor.day = Field(string.Empty);
		editor.month = Field(string.Empty);
		editor.year = Field(string.Empty);
		editor.artistType = Add<Dropdown>("Tipo");
		editor.artistStyle = Add<Dropdown>("Estilo");
		editor.address = Add<Dropdown>("Localidad");
		editor.currency = Add<Dropdown>("Moneda");
		editor.artistStyles = new[] { editor.artistStyle };
		editor.creationSet = new[] { Add<Button>("Crear").transform };
		editor.editSet = new[] { Hidden("Guardar") };
		editor.eventoGuardado = Hidden("Guardado");
		editor.eventoEliminado = Hidden("Eliminado");
		// Readers that refill the editor's name, year and day fields, and its style dropdown, when
		// an event is opened for editing.
		ReadEvent name = Reader("name"), year = Reader("date"), day = Reader("date");
		name.stringToModify = editor.name;
		year.stringToModify = editor.year;
		year.year = true;
		day.stringToModify = editor.day;
		day.day = true;
		ReadEvent style = Reader("artist_style");
		style.stringToModify = null;
		style.dropdownToModify = editor.artistStyle;
		editor.objectReader = new[] { name.transform, year.transform, day.transform };
		editor.styleReader = new[] { style.transform };
		// A list of the account's own events. After the creation it is expected to write the new
		// id into eventsToSearch.
		editor.refresh = Add<ListEvents>("Mis eventos");
		editor.refresh.ownEvents = true;
		editor.refresh.key = "id";
		editor.refresh.table = "events";
		EngineLoop.Frame();

		editor.ReadyToCreate();
		editor.name.text = "Concierto";
		// The text contains '&', '#' and '+', so the assert below shows these characters reach the
		// database unchanged through the form encoding.
		editor.text.text = "Rock & blues #1 + DJ";
		editor.address.value = 4;
		editor.artistType.value = 2;
		editor.artistStyle.value = 3;
		editor.price.text = "15";
		// 30 February does not exist.
		editor.day.text = "30";
		editor.month.text = "02";
		editor.year.text = "2099";
		editor.currency.value = 1;
		// A date that the server refuses is not shown as saved.
		editor.StartCreation();
		Assert.False(RunUntil(() => editor.eventoGuardado.gameObject.activeSelf, 2));
		editor.day.text = "05";
		editor.month.text = "01";
		editor.StartCreation();
		Assert.True(RunUntil(() => editor.eventoGuardado.gameObject.activeSelf));
		string id = Sql("SELECT id FROM events WHERE id_user = @p0", own).ToString();
		// Day "05", month "01" and year "2099" come back as 2099-01-05. Each dropdown is stored as
		// its value: address 4, artist_type 2, artist_style 3 and currency 1.
		Assert.Equal("Concierto|Rock & blues #1 + DJ|4|2|3|15|2099-01-05|1", Sql("SELECT CONCAT_WS('|', name, text, address, artist_type, artist_style, price, date, currency) FROM events WHERE id = @p0", id));
		// The account is new, so the refreshed list holds only this event.
		Assert.True(RunUntil(() => temp.eventsToSearch == id + ";"));

		// An EventButton in edit mode for an event of the logged-in account opens the editor
		// window and its edit set instead of the creation set.
		EventButton button = Add<EventButton>("Evento");
		button.eventEditor = Hidden("Ventana");
		button.creator = editor;
		button.edit = true;
		button.eventOwnerID = own;
		button.eventID = id;
		EngineLoop.Frame();
		// The fields are cleared first, so the RunUntil below shows that the readers really
		// refilled them.
		editor.name.text = editor.year.text = editor.day.text = string.Empty;
		editor.artistStyle.value = 0;
		button.ViewEvent();
		// The style dropdown is loaded by a separate call.
		editor.GetInfoStyle();
		Assert.True(button.eventEditor.gameObject.activeSelf && editor.editSet[0].gameObject.activeSelf);
		Assert.False(editor.creationSet[0].gameObject.activeSelf);
		Assert.True(RunUntil(() => editor.name.text == "Concierto" && editor.year.text == "2099" && editor.day.text == "05" && editor.artistStyle.value == 3));
		editor.eventoGuardado.gameObject.SetActive(false);
		// The same impossible date must not be saved when editing either.
		editor.day.text = "30";
		editor.month.text = "02";
		editor.StartEditing();
		Assert.False(RunUntil(() => editor.eventoGuardado.gameObject.activeSelf, 2));
		// The new name again carries '&', '#' and '+'.
		editor.name.text = "Concierto & cena #2 + copa";
		editor.day.text = "05";
		editor.month.text = "01";
		editor.StartEditing();
		Assert.True(RunUntil(() => "Concierto & cena #2 + copa|2099-01-05".Equals(Sql("SELECT CONCAT_WS('|', name, date) FROM events WHERE id = @p0", id))));
		Assert.True(RunUntil(() => editor.eventoGuardado.gameObject.activeSelf));

		// With no connection the event is not shown as deleted.
		editor.refresh = null;
		string server = Environment.GetEnvironmentVariable("EVENTSAPP_BASE_URL");
		Environment.SetEnvironmentVariable("EVENTSAPP_BASE_URL", "http://localhost:1");
		try
		{
			editor.StartDeleting();
			Assert.False(RunUntil(() => editor.eventoEliminado.gameObject.activeSelf, 2));
		}
		finally
		{
			Environment.SetEnvironmentVariable("EVENTSAPP_BASE_URL", server);
		}
		editor.StartDeleting();
		Assert.True(RunUntil(() => editor.eventoEliminado.gameObject.activeSelf));
		// ExecuteScalar answers null when no row matches, which shows the event row is gone.
		Assert.Null(Sql("SELECT id FROM events WHERE id = @p0", id));
		Assert.True(RunUntil(() => Scene() == "editar calendario"));
	}

	[Fact]
	public void DatesArePaddedAndCapped()
	{
		// Worked cases: a day of "7" pads to "07", a month of "13" caps at "12", a year of "99"
		// rises to "1000", and a day of "00" clears the field. Later, a day of "45" caps at "31"
		// and a year of "12345" at "9999".
		DateCorrector day = Field("7").gameObject.AddComponent<DateCorrector>(), month = Field("13").gameObject.AddComponent<DateCorrector>();
		DateCorrector year = Field("99").gameObject.AddComponent<DateCorrector>(), zero = Field("00").gameObject.AddComponent<DateCorrector>();
		day.day = zero.day = true;
		month.month = true;
		year.year = true;
		foreach (DateCorrector c in new[] { day, month, year, zero }) c.Correct();
		Assert.Equal(new[] { "07", "12", "1000", string.Empty }, new[] { day, month, year, zero }.Select(c => c.GetComponent<InputField>().text));
		day.GetComponent<InputField>().text = "45";
		year.GetComponent<InputField>().text = "12345";
		day.Correct();
		year.Correct();
		Assert.Equal("31", day.GetComponent<InputField>().text);
		Assert.Equal("9999", year.GetComponent<InputField>().text);
	}

	[Fact]
	public void OthersEventOpensInTheViewer()
	{
		LoggedIn();
		int owner = Account(NewName(), "clave", 2);
		// The owner's nombre is set directly so that the viewer can be recognised by the name it
		// shows.
		Sql("UPDATE accounts SET nombre = 'Sala Sol' WHERE id = @p0", owner);
		int id = Event(owner, "2099-07-14", name: "Fiesta");
		EventButton button = Add<EventButton>("Evento");
		button.eventViewer = Viewer().transform;
		button.eventViewer.gameObject.SetActive(false);
		// edit is on, yet the event belongs to another account, and the asserts below read the
		// viewer, not an editor.
		button.edit = true;
		button.eventOwnerID = owner;
		button.eventID = id.ToString();
		EngineLoop.Frame();
		button.ViewEvent();
		ViewEventID viewer = button.eventViewer.GetComponent<ViewEventID>();
		// The style reader's object is shown only after ViewEvent.
		viewer.styleReaders[0].gameObject.SetActive(true);
		Assert.True(RunUntil(() => viewer.readers[5].profileReader.text.text == "Sala Sol"));
		// The values of readers 0 to 4 and 6 are name, text, year, month, day and price.
		// readers[5] is the owner, has no InputField, and is checked above.
		Assert.True(RunUntil(() => new[] { "Fiesta", "Rock", "2099", "07", "14", "10" }.SequenceEqual(new[] { 0, 1, 2, 3, 4, 6 }.Select(i => viewer.readers[i].stringToModify.text))));
		// Event stores artist_style 3, which the style dropdown must take.
		Assert.True(RunUntil(() => viewer.activeStyle != null && viewer.activeStyle.dropdownToModify.value == 3));
	}

	/// <summary>
	/// Runs one search on the "buscador de eventos" scene. set configures the ListEvents before its
	/// first frame, and each Update method then copies the form widgets into the list.
	/// eventsToSearch is set to "-" first, so the wait ends only once StartQuerry has written a
	/// fresh result.
	/// </summary>
	void List(Action<ListEvents> set)
	{
		Load("buscador de eventos");
		// Flagged resultadosBuscadorEventos, because one search is expected to move on to the
		// results scene.
		NextScreen().resultadosBuscadorEventos = true;
		ListEvents list = Add<ListEvents>("Eventos");
		list.camera = Camera();
		list.key = "id";
		list.table = "events";
		list.day = Field(string.Empty);
		list.month = Field(string.Empty);
		list.year = Field(string.Empty);
		list.tipoPerfil = Add<Dropdown>("Tipo");
		list.estiloPerfil = Add<Dropdown>("Estilo");
		list.localidad = Add<Dropdown>("Localidad");
		list.honorario = Field(string.Empty);
		set(list);
		EngineLoop.Frame();
		list.UpdateDate();
		list.UpdateTipoPerfil();
		list.UpdateEstiloPerfil();
		list.UpdateLocalidad();
		list.UpdateHonorario();
		temp.eventsToSearch = "-";
		list.StartQuerry();
		Assert.True(RunUntil(() => temp.eventsToSearch != "-"));
	}

	[Fact]
	public void EventsAreListedAndSearched()
	{
		// A random address very likely unused by other rows, so the filtered searches match only
		// this test's events.
		int address = new System.Random().Next(100000, 999999);
		int own = LoggedIn();
		// Two future events inserted out of date order, plus one past event.
		int march = Event(own, "2099-03-01", address, "10"), february = Event(own, "2099-02-01", address, "30"), past = Event(own, "2000-01-01", address);
		List(l => l.ownEvents = true);
		// The own events include the past one, ordered by date: past, then february, then march.
		Assert.Equal(past + ";" + february + ";" + march + ";", temp.eventsToSearch);
		temp.idToSearchProfile = own.ToString();
		// othersEvents lists the events of the account in temp.idToSearchProfile, here the own
		// account. Only upcoming ones are expected, by date.
		List(l => l.othersEvents = true);
		Assert.Equal(february + ";" + march + ";", temp.eventsToSearch);
		List(l =>
		{
			// SearchEvents is called before the filters are set, and the Update methods that run
			// after set read these values.
			l.SearchEvents();
			l.localidad.value = address;
			l.tipoPerfil.value = 2;
			l.estiloPerfil.value = 3;
			// A honorario of 20 keeps march (price 10) and drops february (price 30). Address,
			// type 2 and style 3 match both.
			l.honorario.text = "20";
		});
		Assert.Equal(march + ";", temp.eventsToSearch);
		Assert.True(RunUntil(() => Scene() == "resultados buscador eventos"));
		List(l =>
		{
			l.localidad.value = address;
			// A search by the date 01/02/2099 finds only february.
			l.day.text = "01";
			l.month.text = "02";
			l.year.text = "2099";
		});
		Assert.Equal(february + ";", temp.eventsToSearch);
	}

	/// <summary>Two result slots, each a ReadEvent of the event's name.</summary>
	static Transform[] Slots()
	{
		return new[] { Reader("name").transform, Reader("name").transform };
	}

	[Fact]
	public void EventResultsArePaged()
	{
		// The account is not logged in; the pager only reads the ids placed in eventsToSearch.
		int own = Account(NewName(), "clave", 1);
		int[] ids = { Event(own, "2099-01-01", name: "Uno"), Event(own, "2099-01-02", name: "Dos"), Event(own, "2099-01-03", name: "Tres"), Event(own, "2099-01-04", name: "Cuatro") };
		// Four ids, each followed by ';', the way the list writes them. With two slots they make
		// two pages.
		temp.eventsToSearch = string.Join(string.Empty, ids.Select(i => i + ";"));
		SplitEvents split = Pager<SplitEvents>("events", Slots());
		// Answers the name shown in slot i, or "-" while the slot's object is hidden.
		Func<int, string> shown = i => split.events[i].gameObject.activeSelf ? split.events[i].GetComponent<InputField>().text : "-";
		Assert.True(RunUntil(() => shown(0) == "Uno" && shown(1) == "Dos"));
		Assert.True(split.pageUp.gameObject.activeSelf);
		// Here PageUp moves on to the second page, showing Tres and Cuatro, and PageDown moves
		// back. Each call is followed by FillPage to load that page's events.
		split.PageUp();
		split.FillPage();
		Assert.True(RunUntil(() => shown(0) == "Tres" && shown(1) == "Cuatro"));
		// On the last page pageUp is hidden and pageDown shown. Back on the first page, pageDown
		// is hidden.
		Assert.False(split.pageUp.gameObject.activeSelf);
		Assert.True(split.pageDown.gameObject.activeSelf);
		split.PageDown();
		split.FillPage();
		Assert.False(split.pageDown.gameObject.activeSelf);

		// A new list opens on its first page.
		split.PageUp();
		// The old pager is left on page two before a search rewrites eventsToSearch with the same
		// four events. The new pager must still start at Uno and Dos.
		temp.idToSearchProfile = own.ToString();
		List(l => l.othersEvents = true);
		Load("resultados buscador eventos");
		split = Pager<SplitEvents>("events", Slots());
		Assert.True(RunUntil(() => shown(0) == "Uno" && shown(1) == "Dos"));

		Load("resultados buscador eventos");
		// With an empty eventsToSearch and no slots, one frame is enough to show the found-nothing
		// object.
		temp.eventsToSearch = string.Empty;
		split = Pager<SplitEvents>("events");
		EngineLoop.Frame();
		Assert.True(split.foundNothing.gameObject.activeSelf);
	}

	[Fact]
	public void BlogListsTheUpcomingEventsOfLikedProfiles()
	{
		int own = LoggedIn();
		// Before any likes, the blog finds nothing.
		BlogEvents empty = Pager<BlogEvents>("events", Slots());
		Assert.True(RunUntil(() => empty.foundNothing.gameObject.activeSelf));

		int artist = Account(NewName(), "clave", 1), venue = Account(NewName(), "clave", 2), other = Account(NewName(), "clave", 1);
		Event(artist, "2099-05-02", name: "Segundo");
		Event(venue, "2099-05-01", name: "Primero");
		Event(venue, "2000-05-01", name: "Pasado");
		Event(artist, "2099-05-03", name: "Tercero");
		Event(venue, "2099-05-04", name: "Cuarto");
		Event(other, "2099-04-01", name: "Ajeno");
		// likes_own holds the liked ids, each followed by a comma. The other account is not liked
		// and Pasado lies in the past, so the blog should list Primero, Segundo, Tercero and
		// Cuarto by date over two pages.
		Sql("UPDATE accounts SET likes_own = @p0 WHERE id = @p1", artist + "," + venue + ",", own);
		Load("blog");
		BlogEvents blog = Pager<BlogEvents>("events", Slots());
		Func<int, string> shown = i => blog.events[i].gameObject.activeSelf ? blog.events[i].GetComponent<InputField>().text : "-";
		Assert.True(RunUntil(() => shown(0) == "Primero" && shown(1) == "Segundo"));
		Assert.False(blog.foundNothing.gameObject.activeSelf);
		Assert.True(blog.pageUp.gameObject.activeSelf);
		blog.PageUp();
		blog.FillPage();
		Assert.True(RunUntil(() => shown(0) == "Tercero" && shown(1) == "Cuarto"));
		Assert.False(blog.pageUp.gameObject.activeSelf);

		// The blog opens on its first page again.
		Load("blog");
		blog = Pager<BlogEvents>("events", Slots());
		Assert.True(RunUntil(() => shown(0) == "Primero" && shown(1) == "Segundo"));
	}

	[Fact]
	public void CalendarMarksTheDaysWithEvents()
	{
		int own = LoggedIn();
		// Two events: one on the 15th of this month, one on the 3rd of next month.
		DateTime today = DateTime.Today, next = today.AddMonths(1);
		int thisMonth = Event(own, today.ToString("yyyy-MM-15"), name: "Este mes"), nextMonth = Event(own, next.ToString("yyyy-MM-03"));
		Calendar calendar = Add<Calendar>("Calendario");
		calendar.reader = Add<ReadEvent>("Fecha");
		calendar.reader.key = "date";
		calendar.reader.calendar = true;
		// Ten id slots. After loading, slot 0 should hold this month's event and slot 1 next
		// month's, as the last asserts check.
		calendar.IDs = Enumerable.Repeat(string.Empty, 10).ToArray();
		// 42 day spots, six weeks of seven days, each with a CalendarEventButton that shares the
		// one viewer.
		calendar.Spots = Enumerable.Range(0, 42).Select(i => Add<Text>("Dia")).ToArray();
		ViewEventID viewer = Viewer();
		calendar.SpotsButtons = Enumerable.Range(0, 42).Select(i => Add<CalendarEventButton>("Boton")).ToArray();
		foreach (CalendarEventButton b in calendar.SpotsButtons)
		{
			b.ownButton = b.gameObject.AddComponent<Button>();
			b.calendarCore = calendar;
			b.viewer = viewer;
		}
		calendar.Months = Enumerable.Range(0, 12).Select(i => Add<Text>("Mes").transform).ToArray();
		calendar.Years = Add<Text>("Año");
		calendar.Now = Add<Text>("Ahora");
		ListEvents list = Add<ListEvents>("Eventos");
		// runOnStart has the list load the own events when it starts, and calendar points the
		// results at this calendar.
		list.ownEvents = list.runOnStart = true;
		list.key = "id";
		list.table = "events";
		list.calendar = calendar;
		EngineLoop.Frame();
		Assert.Equal(today.Year.ToString(), calendar.Years.text);
		Assert.Equal(today.Month, Array.FindIndex(calendar.Months, m => m.gameObject.activeSelf) + 1);
		// Only the days of the month get a number, for example 30 spots in a 30-day month; the
		// other spots stay empty.
		Assert.Equal(DateTime.DaysInMonth(today.Year, today.Month), calendar.Spots.Count(s => s.text.Length > 0));
		Func<string, CalendarEventButton> day = date => calendar.SpotsButtons.Single(b => b.date == date);
		Assert.True(RunUntil(() => day(today.ToString("yyyy-MM-15")).ownButton.interactable, 10));
		// Only the day that has an event is interactable.
		Assert.Equal(1, calendar.SpotsButtons.Count(b => b.ownButton.interactable));

		calendar.IncrementMonth();
		Assert.True(RunUntil(() => day(next.ToString("yyyy-MM-03")).ownButton.interactable, 10));
		Assert.Equal(next.Year.ToString(), calendar.Years.text);
		calendar.DecrementMonth();
		// Back in this month, ShowEvent on the 15th fills the viewer with that event.
		day(today.ToString("yyyy-MM-15")).ShowEvent();
		Assert.True(RunUntil(() => viewer.readers[0].stringToModify.text == "Este mes"));

		// This month as if today were each day of a week, then the next month and back: the 1st is in the column of
		// its weekday, Monday first.
		int days = DateTime.DaysInMonth(today.Year, today.Month);
		for (int d = 1; d <= 7; d++)
		{
			// today.AddDays(1 - d) is the date that would be the 1st if today were the d-th.
			// DayOfWeek counts Sunday as 0, so adding 6 and taking mod 7 puts Monday at 0; a
			// Wednesday gives (3 + 6) % 7 = 2.
			int start = ((int)today.AddDays(1 - d).DayOfWeek + 6) % 7;
			// day and needUpdate force one redraw as if today were the d-th. needUpdate is cleared
			// afterwards so later frames do not redraw.
			calendar.day = d;
			calendar.needUpdate = true;
			EngineLoop.Frame();
			calendar.needUpdate = false;
			Assert.Equal(start, calendar.startDay);
			calendar.IncrementMonth();
			// The next month's 1st falls the month's length in columns later. For example, with
			// start 2 and a 31-day month, (2 + 31) % 7 = 5.
			Assert.Equal("1", calendar.Spots[(start + days) % 7].text);
			calendar.DecrementMonth();
			Assert.Equal("1", calendar.Spots[start].text);
		}
		// From December, IncrementMonth wraps to January of the next year, and DecrementMonth
		// comes back.
		calendar.month = 12;
		calendar.IncrementMonth();
		Assert.Equal((today.Year + 1).ToString(), calendar.Years.text);
		Assert.True(calendar.Months[0].gameObject.activeSelf);
		calendar.DecrementMonth();
		Assert.Equal(today.Year.ToString(), calendar.Years.text);
		// The loaded event ids stay in date order, with this month's first.
		Assert.Equal(thisMonth.ToString(), calendar.IDs[0].Trim());
		Assert.Equal(nextMonth.ToString(), calendar.IDs[1].Trim());
	}
}
