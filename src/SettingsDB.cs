/*
 * Lets a signed-in user change their stored email and password after proving the current one.
 * Start reads the own account id from the "Temp" object and downloads that account into
 * accountInfo, which fills username. CheckOldPassword logs in with that username and the typed old
 * password. Only a successful login makes GetLogInAnswer write the non-empty fields into the same
 * accountInfo and upload it, after which OwnInfoUploaded shows success.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Text;

public class SettingsDB : MonoBehaviour
{
	public TimedObjectDestruction camera;
	public InputField email;
	public InputField oldPassword;
	public InputField newPassword;
	public Text success;
	public Text errorPassword;
	public Button thisButton;

	public GameObject temp;

	//Contraseña
	public byte[] bytes;
	private string path;

	private int ownID;
	private string username;
	private AS_AccountInfo accountInfo = new AS_AccountInfo();

	public string passwordToSend;
	SHA512 sha512 = SHA512.Create();

	void Start ()
	{
		temp = GameObject.Find("Temp");
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData>();
			
		ownID = int.Parse(data.id);

		//Obtenemos info
		AS_MySQLFieldMethods.TryToDownload(accountInfo, ownID, OwnInfoDownloaded);
	}

	void OwnInfoDownloaded(string message)
	{
		// A reply counts as failed when it contains the word "error" anywhere, ignoring case.
		if (message.ToLower().Contains( "error" ))
		{
		}
		else
		{
			username = AS_MySQLFieldMethods.GetFieldValue(accountInfo, "username");
		}
	}

	public void CheckOldPassword()
	{
		success.enabled = false;
		// The button stays locked during the check; it is unlocked again only when the reply
		// reports an invalid username.
		thisButton.interactable = false;

		AS_MySQLFieldMethods.TryToLogin( username, oldPassword.text, GetLogInAnswer);
	}

	void GetLogInAnswer(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
			if (message.ToLower().Contains("invalid username"))
			{
				errorPassword.enabled = true;
				thisButton.interactable = true;
			}
		}
		else
		{
			if(email.text != string.Empty){
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "email", email.text);
			}

			if(newPassword.text != string.Empty){
				UTF8Encoding encoder = new System.Text.UTF8Encoding();     
				bytes = encoder.GetBytes (newPassword.text);

				byte[] hashValue = sha512.ComputeHash (bytes);
					
				for (int i = 0; i < hashValue.Length; i++) {
					// Each hash byte becomes two uppercase hex digits, e.g. 10 gives "a", then
					// "0a", then "0A", so the 64-byte SHA-512 digest yields 128 characters.
					passwordToSend += System.Convert.ToString (hashValue [i], 16).PadLeft (2, '0').ToUpper();
				}

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "password", passwordToSend);
			}

			//Agregamos la info a subir
			AS_MySQLFieldMethods.TryToUpload(accountInfo, ownID, OwnInfoUploaded);
		}
	}

	void OwnInfoUploaded(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
		}
		else
		{
			//Avanzar / Activar carga
			success.enabled = true;
			camera.enabled = true;
			thisButton.interactable = false;
		}
	}
}
