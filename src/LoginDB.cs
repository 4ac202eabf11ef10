/*
 * Logs a user in, either from the input fields (LogIn) or from the stored strings (LogInS), then
 * records the returned account ID and loads basic account data. On success StoreID puts the ID in
 * TempStoreData and writes it to Local\CurrentID. StoreInfo then downloads the account, stores its
 * type and the password used in TempStoreData, and enables the camera component. LoginCallback
 * shows a connection or credentials message on failure, while LoginCallbackS sets
 * nextScreen.inicioSesion and re-enables the next-screen button.
 */
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LoginDB : MonoBehaviour {

	public TimedObjectDestruction camera;

	public Button nextScreenButton;

	public NextScreen nextScreen;

	public GameObject temp;

	private string path;

	public bool autoLogIn;

	public bool error;

	public bool errorLogin;

	public Text errorMessage;

	public Text errorConnection;

	public InputField username;

	public string username_s;

	public InputField password;

	public string password_s;

	public int ID;

	private string nombre;

	private string tipo;

	private string email;

	private string pais;

	private string admin;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start () 
	{
		temp = GameObject.Find("Temp");
	}

	public void LogIn()
	{
		AS_MySQLFieldMethods.TryToLogin(username.text, password.text, LoginCallback);
	}

	public void LogInS()
	{
		AS_MySQLFieldMethods.TryToLogin(username_s, password_s, LoginCallbackS);
	}

	private void LoginCallbackS(string returnedMessage)
	{
		if (AS_ErrorHandling.IsAnError(returnedMessage))
		{
			nextScreen.inicioSesion = true;
			nextScreenButton.interactable = true;
			return;
		}
		
		// The success reply is the account ID as text; Convert.ToInt32 throws on non-numeric text.
		ID = System.Convert.ToInt32(returnedMessage);
		StoreID();
	}

	private void LoginCallback(string returnedMessage)
	{
		if (AS_ErrorHandling.IsAnError(returnedMessage))
		{
			errorLogin = true;
			// Connection failures are told apart only by this text; any other error shows the
			// credentials message.
			if(returnedMessage.Contains("Could not connect"))
			{
				errorConnection.enabled = true;
			}
			else
			{
				errorMessage.enabled = true;
			}
			return;
		}
		errorLogin = false;
		ID = System.Convert.ToInt32(returnedMessage);
		StoreID();
	}

	private void StoreID()
	{
		TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();
		tempStoreData.id = ID.ToString();
		path = Application.persistentDataPath + @"\";
		// CreateDirectory does nothing if the folder exists, and WriteAllText replaces the file,
		// so it holds only the latest ID.
		Directory.CreateDirectory(path + @"Local\");
		File.WriteAllText(path + @"Local\CurrentID", ID.ToString());

		Debug.Log("Current ID saved!");
		GetInfo();
	}

	private void GetInfo()
	{
		AS_MySQLFieldMethods.TryToDownload(accountInfo, ID, StoreInfo);
	}

	private void StoreInfo(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			AS_Methods.Log(this, LogType.Error,"Account System: " + message);
		}
		else
		{
			nombre = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"nombre");
			tipo = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tipo");
			email = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"email");
			pais = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"pais");
			admin = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"account_level");
			TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();
			// Only tipo and the password are handed on through TempStoreData here.
			tempStoreData.currentAccountType = tipo;
			// autoLogIn should match the method used: when set, password_s is stored and the next
			// screen is set to blog; otherwise the input field text is stored.
			if(autoLogIn)
			{
				nextScreen.blog = true;
				nextScreenButton.interactable = true;
				tempStoreData.currentAccountPassword = password_s;
			}
			else
			{
				tempStoreData.currentAccountPassword = password.text;
			}
			camera.enabled = true;
		}
	}
}
