/*
 * Registers a new account from the form, then logs straight into it. StartRegistration downloads
 * the registration form into accountInfo, and RegistrationFormDownloaded fills in the inputs and
 * starting counters and submits it. On success the same username and password are used to log in.
 * The returned ID is stored in TempStoreData and Local\CurrentID, then the account type is
 * recorded and the camera component is enabled.
 */
using UnityEngine;
using SignInWithGALLALIX;
using UnityEngine.UI;
using System.IO;

public class RegistrationDB : MonoBehaviour
{
	public Text errorConnection;

	public Text errorUsername;

	public TimedObjectDestruction camera;

	public InputField nameAccount;

	public InputField passwordAccount;

	public InputField emailAccount;

	public InputField emailSecondaryAccount;

	public Toggle artistAccount;

	public Toggle venueAccount;

	public Toggle spectatorAccount;

	public int ID;

	public bool profileEdit;

	public bool error;

	private string path;

	private string currentName;

	public int accountType;

	public GameObject temp;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start ()
	{
		temp = GameObject.Find("Temp");
	}

	public void StartRegistration()
	{
		AS_MySQLFieldMethods.TryToDownloadRegistrationForm(accountInfo, RegistrationFormDownloaded);
	}

	private void RegistrationFormDownloaded(string callbackMessage)
	{
		// Values are set by column name on the downloaded form and sent together by TryToRegister.
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "username", nameAccount.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "password", passwordAccount.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "email", emailAccount.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "email_2", emailSecondaryAccount.text);
		// The toggles are checked independently; if several are on, the last match wins (spectator
		// over venue over artist), and if none is on, tipo keeps whatever the form held.
		if(artistAccount.isOn)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "tipo", "1");
		}
		if(venueAccount.isOn)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "tipo", "2");
		}
		if(spectatorAccount.isOn)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "tipo", "3");
		}
		// New accounts start with zero likes, visits and star counts, and avatar "0", which makes
		// GetFieldDB show the default image.
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "likes", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "visitas", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", "0");
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "avatar", "0");

		AS_MySQLFieldMethods.TryToRegister(accountInfo, RegistrationAttempted);
	}

	void RegistrationAttempted(string callbackMessage)
	{
		if (AS_ErrorHandling.IsAnError(callbackMessage))
		{
			// Errors are matched by message text: a connection failure and a taken username each
			// enable their own label, and all errors are logged before the component disables
			// itself.
			if(callbackMessage.Contains("Could not connect."))
			{
				errorConnection.enabled = true;
			}
			if(callbackMessage.Contains("with that Username"))
			{
				errorUsername.enabled = true;
			}
			AS_Methods.Log(this, LogType.Error, callbackMessage);
			this.enabled = false;
		}
		else
		{
			AS_MySQLFieldMethods.TryToLogin(nameAccount.text, passwordAccount.text, LoginCallback);
		}
	}

	private void LoginCallback(string returnedMessage)
	{
		if (AS_ErrorHandling.IsAnError(returnedMessage))
		{
			// A failed login after a successful registration returns silently, leaving ID unset
			// and the camera disabled.
			return;
		}
		
		ID = System.Convert.ToInt32(returnedMessage);
		StoreID();
	}

	private void StoreID()
	{
		TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();
		tempStoreData.id = ID.ToString();
		path = Application.persistentDataPath + @"\";
		Directory.CreateDirectory(path + @"Local\");
		File.WriteAllText(path + @"Local\CurrentID", ID.ToString());

		Debug.Log("Current ID saved!");
		StoreBasicAccountInfo();
	}

	private void StoreBasicAccountInfo()
	{
		TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();
		// Uses the same toggle order as the form, so the stored type matches the registered tipo.
		if(artistAccount.isOn)
		{
			tempStoreData.currentAccountType = "1";
		}
		if(venueAccount.isOn)
		{
			tempStoreData.currentAccountType = "2";
		}
		if(spectatorAccount.isOn)
		{
			tempStoreData.currentAccountType = "3";
		}
		camera.enabled = true;
	}
}
