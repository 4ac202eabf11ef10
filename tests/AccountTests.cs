using System;
using System.IO;
using System.Linq;
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountTests : AppScene
{
	/// <summary>
	/// Builds a registration screen whose NextScreen is flagged localFirst, which the first test
	/// expects to lead to the "editar perfil local first" scene. tipo picks the toggle that is on
	/// through index tipo - 1: 1 is Artista, 2 is Local and 3 is Espectador, and any other value
	/// throws IndexOutOfRangeException. One frame runs before the caller acts.
	/// </summary>
	RegistrationDB RegistrationScreen(string name, int tipo)
	{
		NextScreen next = NextScreen();
		next.localFirst = true;
		RegistrationDB registration = Add<RegistrationDB>("Registro");
		registration.camera = Camera();
		registration.errorConnection = HiddenText();
		registration.errorUsername = HiddenText();
		registration.nameAccount = Field(name);
		registration.passwordAccount = Field("clave");
		registration.emailAccount = Field(name + "@mail.example");
		registration.emailSecondaryAccount = Field(string.Empty);
		registration.artistAccount = Add<Toggle>("Artista");
		registration.venueAccount = Add<Toggle>("Local");
		registration.spectatorAccount = Add<Toggle>("Espectador");
		new[] { registration.artistAccount, registration.venueAccount, registration.spectatorAccount }[tipo - 1].isOn = true;
		EngineLoop.Frame();
		return registration;
	}

	[Fact]
	public void RegistrationCreatesTheAccountAndLogsIn()
	{
		string name = NewName();
		// Registration finishes across frames, so the test waits for the scene change rather than
		// asserting right after the call.
		RegistrationScreen(name, 2).StartRegistration();
		Assert.True(RunUntil(() => Scene() == "editar perfil local first"));
		// The registration leaves the new account's id in TempStoreData as text, so the database
		// id is compared as a string.
		Assert.Equal(Sql("SELECT id FROM accounts WHERE username = @p0", name).ToString(), temp.id);
		Assert.Equal("2", temp.currentAccountType);
		// CONCAT_WS joins six values: tipo; then 1 when the stored password equals the upper-case
		// SHA-512 hex of "clave", since MySQL gives 1 for a true comparison; then likes, 5_star
		// and avatar, each expected to be 0; and last the email that RegistrationScreen built.
		Assert.Equal("2|1|0|0|0|" + name + "@mail.example", Sql("SELECT CONCAT_WS('|', tipo, password = UPPER(SHA2('clave', 512)), likes, 5_star, avatar, email) FROM accounts WHERE username = @p0", name));
	}

	[Fact]
	public void RegistrationShowsTakenNameAndNoConnection()
	{
		string name = NewName();
		// The name is inserted straight into the database, so the registration's name check finds
		// it taken. No id may reach temp.
		Account(name, "otra", 1);
		RegistrationDB taken = RegistrationScreen(name, 1);
		// The asserts follow the call directly, so the name check is expected to finish within
		// StartRegistration.
		taken.StartRegistration();
		Assert.True(taken.errorUsername.enabled);
		Assert.False(taken.errorConnection.enabled);
		Assert.Equal(string.Empty, temp.id);

		string connection = AccountSystemSettings.ConnectionString;
		// Port 1 makes the database connection fail, and the screen must report that as a
		// connection error, not as a taken name. The setting is static, so the finally puts it
		// back for later tests.
		AccountSystemSettings.ConnectionString = "Server=localhost;Port=1;Database=telterio_accounts;User ID=eventsapp;Password=eventsapp";
		try
		{
			RegistrationDB offline = RegistrationScreen(NewName(), 3);
			offline.StartRegistration();
			Assert.True(offline.errorConnection.enabled);
			Assert.False(offline.errorUsername.enabled);
		}
		finally
		{
			AccountSystemSettings.ConnectionString = connection;
		}
	}

	/// <summary>
	/// Each checker gets its own error Text and the message "Campo obligatorio". The asserts expect
	/// the checker to show that message while its field fails and to clear it once the field holds.
	/// </summary>
	static CampoObligatorioCheck Check()
	{
		CampoObligatorioCheck check = Add<CampoObligatorioCheck>("Campo");
		check.errorMessage = Add<Text>("Error");
		check.errorText = "Campo obligatorio";
		return check;
	}

	[Fact]
	public void RequiredFieldsShowTheirErrors()
	{
		// The current password against which the originalPassword checker below compares its
		// field.
		temp.currentAccountPassword = "vieja";
		CampoObligatorioCheck text = Check();
		text.text = true;
		// The text must have 3 to 6 characters. An empty field fails at first, "Rayos" (5) holds,
		// and "Demasiado" (9) fails again.
		text.minCharacter = 3;
		text.maxCharacter = 6;
		text.textToCheck = Add<Text>("Nombre");
		CampoObligatorioCheck original = Check();
		original.originalPassword = true;
		original.passwordToCheck = Field("otra");
		CampoObligatorioCheck repeat = Check();
		repeat.password = true;
		repeat.passwordToCheck = Field("a1");
		repeat.passwordToCompareWith = Field("a2");
		CampoObligatorioCheck tick = Check();
		tick.tick = true;
		tick.tickCount = 1;
		tick.tickToCheck = new[] { Add<Toggle>("Acepto") };
		CampoObligatorioCheck ticks = Check();
		ticks.tick = true;
		ticks.tickCount = 2;
		ticks.tickToCheck = new[] { Add<Toggle>("Rock"), Add<Toggle>("Jazz") };
		CampoObligatorioCheck dropdown = Check();
		dropdown.dropdown = true;
		Dropdown province = Add<Dropdown>("Provincia");
		// Two ActiveDropdowns point at the same checker. The one flagged other starts hidden, and
		// the end of the test shows that once it is the active one the check holds even at value
		// 0.
		province.gameObject.AddComponent<ActiveDropdown>().campo = dropdown;
		dropdown.dropdownToCheck = province;
		Dropdown otherProvince = Add<Dropdown>("Otra");
		ActiveDropdown other = otherProvince.gameObject.AddComponent<ActiveDropdown>();
		other.campo = dropdown;
		other.other = true;
		otherProvince.gameObject.SetActive(false);
		// ticks is left out of all because it starts failing, and it is checked on its own below.
		CampoObligatorioCheck[] all = { text, original, repeat, tick, dropdown };

		// Two frames run before the first asserts, as they do again after the dropdown swap at the
		// end. After that, one frame is enough for each change.
		EngineLoop.Frame();
		EngineLoop.Frame();
		Assert.All(all, c => Assert.False(c.activated));
		Assert.All(all, c => Assert.Equal("Campo obligatorio", c.errorMessage.text));

		text.textToCheck.text = "Rayos";
		// "vieja" matches temp.currentAccountPassword, and the repeat field now matches "a1".
		original.passwordToCheck.text = "vieja";
		repeat.passwordToCompareWith.text = "a1";
		tick.tickToCheck[0].isOn = true;
		// A value of 2 holds; the value 0 fails again further down.
		province.value = 2;
		EngineLoop.Frame();
		Assert.All(all, c => Assert.True(c.activated));
		Assert.All(all, c => Assert.Equal(string.Empty, c.errorMessage.text));

		// Of several boxes, one ticked holds; none ticked again fails.
		Assert.False(ticks.activated);
		ticks.tickToCheck[1].isOn = true;
		EngineLoop.Frame();
		Assert.True(ticks.activated);
		ticks.tickToCheck[1].isOn = false;
		EngineLoop.Frame();
		Assert.False(ticks.activated);

		text.textToCheck.text = "Demasiado";
		province.value = 0;
		EngineLoop.Frame();
		Assert.False(text.activated);
		Assert.False(dropdown.activated);
		// Hiding province and showing otherProvince hands the check to the dropdown flagged other.
		province.gameObject.SetActive(false);
		otherProvince.gameObject.SetActive(true);
		EngineLoop.Frame();
		EngineLoop.Frame();
		Assert.True(dropdown.activated);
	}

	[Fact]
	public void ButtonIsInteractableOnlyWhileEveryFieldHolds()
	{
		CampoObligatorioCheck first = Check(), second = Check();
		// Two text checkers of 1 to 10 characters each, and both start empty.
		first.text = second.text = true;
		first.minCharacter = second.minCharacter = 1;
		first.maxCharacter = second.maxCharacter = 10;
		first.textToCheck = Add<Text>("Uno");
		second.textToCheck = Add<Text>("Dos");
		GameObject sistema = new GameObject("Sistema de eventos");
		ButtonActivation activation = sistema.AddComponent<ButtonActivation>();
		// ButtonActivation starts disabled. The Activator is given its object's transform and is
		// expected to enable it, which is asserted after two frames.
		activation.enabled = false;
		// camposNecesarios matches the number of checkers, and campoActivado gets one slot per
		// checker.
		activation.camposNecesarios = 2;
		activation.campoNecesario = new[] { first, second };
		activation.campoActivado = new bool[2];
		activation.boton = Add<Button>("Enviar");
		Add<Activator>("Activador").sistemaEventos = sistema.transform;
		// An optional field whose FieldActivator keeps the checker enabled while the field holds
		// text. When the field is emptied, the checker must count as met while disabled, the
		// field's object must be hidden, and FieldDisabler must make the dropdown interactable
		// again.
		InputField optional = Field("x");
		FieldActivator fieldActivator = optional.gameObject.AddComponent<FieldActivator>();
		fieldActivator.field = optional;
		fieldActivator.checker = Check();
		fieldActivator.errorText = fieldActivator.checker.errorMessage;
		FieldDisabler disabler = Add<FieldDisabler>("Desactivador");
		disabler.mainField = optional;
		disabler.dropdownToDisable = Add<Dropdown>("Lista");

		first.textToCheck.text = "a";
		EngineLoop.Frame();
		EngineLoop.Frame();
		Assert.True(activation.enabled);
		Assert.False(activation.boton.interactable);
		Assert.True(fieldActivator.checker.enabled);
		Assert.False(disabler.dropdownToDisable.interactable);

		// The button follows the checkers frame by frame: it turns on only once both hold, and off
		// again as soon as either one fails.
		second.textToCheck.text = "b";
		EngineLoop.Frame();
		Assert.True(activation.boton.interactable);
		first.textToCheck.text = string.Empty;
		EngineLoop.Frame();
		Assert.False(activation.boton.interactable);
		first.textToCheck.text = "c";
		EngineLoop.Frame();
		Assert.True(activation.boton.interactable);
		activation.ButtonPressed();
		EngineLoop.Frame();
		Assert.False(activation.boton.interactable);
		Assert.False(activation.enabled);

		optional.text = string.Empty;
		EngineLoop.Frame();
		Assert.True(fieldActivator.checker.activated);
		Assert.False(fieldActivator.checker.enabled);
		Assert.False(optional.gameObject.activeSelf);
		Assert.Equal(string.Empty, fieldActivator.errorText.text);
		Assert.True(disabler.dropdownToDisable.interactable);
	}

	[Fact]
	public void SettingsChangeEmailAndPasswordAfterTheOldOne()
	{
		string name = NewName();
		int id = Account(name, "vieja", 1);
		// LogIn restarts the app and logs in through the log-in screen, so temp holds this account
		// before the settings screen starts.
		LogIn(name, "vieja");
		// Flagged ajustes, because after saving the test waits for the "ajustes" scene.
		NextScreen().ajustes = true;
		SettingsDB wrong = Add<SettingsDB>("Ajustes");
		wrong.camera = Camera();
		wrong.email = Field("nuevo@mail.example");
		wrong.oldPassword = Field("mala");
		wrong.newPassword = Field("nueva");
		wrong.success = HiddenText();
		wrong.errorPassword = HiddenText();
		wrong.thisButton = Add<Button>("Guardar");
		EngineLoop.Frame();
		wrong.CheckOldPassword();
		Assert.True(wrong.errorPassword.enabled);
		Assert.False(wrong.success.enabled);

		wrong.oldPassword.text = "vieja";
		wrong.CheckOldPassword();
		Assert.True(wrong.success.enabled);
		Assert.True(RunUntil(() => Scene() == "ajustes"));
		// The email is read straight from the row. The password change is checked by logging in
		// once with each password.
		Assert.Equal("nuevo@mail.example", Sql("SELECT email FROM accounts WHERE id = @p0", id));
		Assert.True(LogInScreenAnswers(name, "nueva"));
		Assert.False(LogInScreenAnswers(name, "vieja"));
	}

	/// <summary>
	/// Answers true when a log-in with these credentials leaves errorMessage hidden. It reads the
	/// widget right after LogIn, so the password check must finish within that call, and the scene
	/// change is not looked at.
	/// </summary>
	bool LogInScreenAnswers(string name, string password)
	{
		LoginDB login = LogInScreen(name, password);
		login.LogIn();
		return !login.errorMessage.enabled;
	}

	[Fact]
	public void UpdateRegistrationStoresANewPasswordThatLogsIn()
	{
		string name = NewName();
		Account(name, "vieja", 2);
		// The logged-in account reaches UpdateRegistrationDB through this file, holding the name
		// and then type 2 on separate lines, instead of through a log-in.
		File.WriteAllText(Application.persistentDataPath + @"\Local\CurrentAccount", name + "\n2\n");
		NextScreen().ajustes = true;
		// Added disabled and enabled only after its fields are set. No method is called on it, so
		// enabling it is what starts the update.
		UpdateRegistrationDB update = Disabled<UpdateRegistrationDB>("Actualizar");
		update.camera = Camera();
		update.oldPassword = Field("vieja");
		update.newPassword = Field("nueva");
		update.enabled = true;
		Assert.True(RunUntil(() => Scene() == "ajustes"));
		Assert.True(LogInScreenAnswers(name, "nueva"));
		Assert.False(LogInScreenAnswers(name, "vieja"));
	}

	[Fact]
	public void RecoverPasswordMailsKnownEmailsOnly()
	{
		// The outbox sits inside this test's own data folder, so it starts out absent.
		string outbox = Path.Combine(data, "outbox");
		Environment.SetEnvironmentVariable("EVENTSAPP_OUTBOX", outbox);
		string name = NewName();
		int id = Account(name, "clave", 3);
		Sql("UPDATE accounts SET email = @p0 WHERE id = @p1", name + "@mail.example", id);
		RecoverPasswordDB unknown = Add<RecoverPasswordDB>("Recuperar");
		unknown.email = Field("nadie@mail.example");
		unknown.success = HiddenText();
		unknown.RecoverPassword();
		Assert.False(unknown.success.enabled);
		// An unknown email must not even create the outbox folder.
		Assert.False(Directory.Exists(outbox));

		RecoverPasswordDB known = Add<RecoverPasswordDB>("Recuperar");
		known.email = Field(name + "@mail.example");
		known.success = HiddenText();
		known.RecoverPassword();
		Assert.True(known.success.enabled);
		string mail = File.ReadAllText(Directory.GetFiles(outbox).Single());
		Assert.Contains("To: " + name + "@mail.example", mail);
		// The text from the first blank line onward is taken as the mail body, and it must name
		// the account.
		Assert.Contains(name, mail.Substring(mail.IndexOf("\n\n")));
	}

	[Fact]
	public void SearchNameFindsTheOtherAccountsThatShareTheField()
	{
		// A random localidad, very likely not used by rows from other tests, so only the two
		// accounts set here share it.
		int localidad = new System.Random().Next(100000, 999999);
		string name = NewName(), same = NewName(), other = NewName();
		int id = Account(name, "clave", 1);
		// name and same get the shared localidad, while other keeps its own.
		Sql("UPDATE accounts SET localidad = @p0 WHERE id IN (@p1, @p2)", localidad, id, Account(same, "clave", 2));
		Account(other, "clave", 1);
		LogIn(name, "clave");
		SearchNameDB search = Add<SearchNameDB>("Similares");
		search.FieldToSearch = "localidad";
		search.FieldToReturn = "username";
		EngineLoop.Frame();
		// The logged-in account itself is left out, and other does not share the field, so only
		// same is found.
		Assert.Equal(new[] { same }, search.similarAccountsInfo);
	}
}
