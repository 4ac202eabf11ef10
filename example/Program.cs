// The start: the host's part for the app's opening, what the engine and the scenes would do and no more.
// Usage: dotnet run --project example -- USERNAME PASSWORD [--remember]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Missing arguments become empty strings, which are typed into the log-in fields unchanged.
string username = args.Length > 0 ? args[0] : string.Empty;
string password = args.Length > 1 ? args[1] : string.Empty;
// Every argument is searched, so "--remember" given first is also taken as the username.
bool remember = args.Contains("--remember");

// Reads the loop's active scene, which LoadScene changes only at the end of the next
// EngineLoop.Frame.
string Scene() => SceneManager.GetActiveScene().name;

// The opening scene: the "Temp" object, the opening screen and its Camera.
SceneManager.LoadScene("logo intro");
// This frame makes "logo intro" active first, because objects built before it would be removed by
// that frame's scene load.
EngineLoop.Frame();
TempStoreData temp = new GameObject("Temp").AddComponent<TempStoreData>();
// TimedObjectDestruction finds its NextScreen through GameObject.Find by this exact name.
GameObject opening = new GameObject("Sistema de eventos");
NextScreen nextScreen = opening.AddComponent<NextScreen>();
nextScreen.enabled = false;
Button nextScreenButton = opening.AddComponent<Button>();
nextScreenButton.interactable = false;
TimedObjectDestruction camera = new GameObject("Camera").AddComponent<TimedObjectDestruction>();
// Kept disabled so that its Start, and with it the timer that enables NextScreen, waits until the
// camera is enabled.
camera.enabled = false;
LoginDB autoLogin = opening.AddComponent<LoginDB>();
autoLogin.autoLogIn = true;
autoLogin.camera = camera;
autoLogin.nextScreen = nextScreen;
autoLogin.nextScreenButton = nextScreenButton;
CheckFirstLogin check = opening.AddComponent<CheckFirstLogin>();
check.start = true;
check.logIn = autoLogin;
check.nextScreen = nextScreen;
check.nextScreenButton = nextScreenButton;
// The result of RunUntil is not checked, so after its 20 s time-out the checks below go by the
// scene alone.
EngineLoop.RunUntil(() => Scene() != "logo intro" || nextScreenButton.interactable);
if (Scene() == "logo intro")
{
	// The remembered log-in failed: the user presses the now interactable button.
	camera.enabled = true;
	// Enabling the camera above makes its Start schedule DestroyNow 0.1 s later, and DestroyNow
	// turns on the NextScreen.
	EngineLoop.RunUntil(() => Scene() != "logo intro");
}

if (Scene() == "iniciar sesion")
{
	Console.WriteLine("scene: iniciar sesion (log-in screen)");
	// The name is reused so that TimedObjectDestruction finds this object; the earlier one was
	// removed by the scene load.
	GameObject screen = new GameObject("Sistema de eventos");
	NextScreen toBlog = screen.AddComponent<NextScreen>();
	toBlog.enabled = false;
	toBlog.blog = true;
	InputField usernameField = new GameObject("Usuario").AddComponent<InputField>();
	InputField passwordField = new GameObject("Contraseña").AddComponent<InputField>();
	Text errorMessage = new GameObject("Error usuario").AddComponent<Text>();
	errorMessage.text = "Usuario o contraseña incorrectos";
	errorMessage.enabled = false;
	Text errorConnection = new GameObject("Error conexion").AddComponent<Text>();
	errorConnection.text = "No se pudo conectar";
	errorConnection.enabled = false;
	Toggle rememberToggle = new GameObject("Recordar").AddComponent<Toggle>();
	RememberLogIn rememberLogIn = screen.AddComponent<RememberLogIn>();
	rememberLogIn.username = usernameField;
	rememberLogIn.password = passwordField;
	rememberLogIn.remember = rememberToggle;
	TimedObjectDestruction loginCamera = new GameObject("Camera").AddComponent<TimedObjectDestruction>();
	loginCamera.enabled = false;
	LoginDB login = screen.AddComponent<LoginDB>();
	login.camera = loginCamera;
	login.nextScreen = toBlog;
	login.nextScreenButton = screen.AddComponent<Button>();
	login.username = usernameField;
	login.password = passwordField;
	login.errorMessage = errorMessage;
	login.errorConnection = errorConnection;
	// Lets the new components awake and start before the fields are filled.
	EngineLoop.Frame();

	// The user types and presses "log in".
	usernameField.text = username;
	passwordField.text = password;
	rememberToggle.isOn = remember;
	rememberLogIn.enabled = true;
	login.LogIn();
	// Stops on a scene change or as soon as either hidden error text is enabled.
	EngineLoop.RunUntil(() => Scene() != "iniciar sesion" || errorMessage.enabled || errorConnection.enabled);
	if (errorMessage.enabled) Console.WriteLine("shown: " + errorMessage.text);
	if (errorConnection.enabled) Console.WriteLine("shown: " + errorConnection.text);
}
// If nothing filled them, the TempStoreData fields print as empty strings rather than null,
// because AddComponent sets null public strings to empty.
Console.WriteLine("scene: " + Scene() + ", Temp id: " + temp.id + ", account type: " + temp.currentAccountType);
