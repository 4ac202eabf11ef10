/*
 * Edits the signed-in user's profile. Start reads the id and account type from the "Temp" object
 * and downloads that account into accountInfo. UpdateInfo overwrites fields from the form controls
 * on that same object and uploads it under the same id. UploadCallback enables the camera
 * component when the upload reports no error. Fields UpdateInfo leaves unset are uploaded with
 * whatever accountInfo holds, which after the download are the stored values.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateDB : MonoBehaviour
{
	public TimedObjectDestruction camera;
	public UploadProfileImage imageUploader;

	private string path;
	public int currentId;
	public int accountType;

	public InputField nameProfile;
	public Dropdown tipoProfile;
	public Dropdown estiloProfile;
	public Dropdown localidadProfile;
	public InputField direccionProfile;
	public InputField contactoProfile;
	public Dropdown honorarioProfile;
	public InputField aforoProfile;
	public Toggle equipoSonidoProfile;
	public Toggle tecnicoSonidoProfile;
	public InputField sobreTiProfile;
	public InputField videoProfile;
	public InputField facebookProfile;
	public InputField twitterProfile;
	public InputField instagramProfile;
	public InputField googleProfile;

	public GameObject temp;

	private float timer = 2.0f;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();

	void Start ()
	{
		temp = GameObject.Find("Temp");
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData>();

		currentId = int.Parse(data.id);
		// accountType chooses which optional fields UpdateInfo writes: 1 adds "estilo", and 2 adds
		// "direccion" and "aforo".
		accountType = int.Parse(data.currentAccountType);

		AS_MySQLFieldMethods.TryToDownload(accountInfo, currentId, AccountInfoDownloaded);
	}

	void UploadCallback(string message)
	{
		// A reply counts as failed when it contains "error" anywhere, ignoring case.
		if (message.ToLower().Contains( "error" ))
			AS_Methods.Log(this,LogType.Error,"Account System: " + message);
		else
		{
			camera.enabled = true;
			AS_Methods.Log(this,LogType.Log,"Account System: " + message + " - Add any custom Logic here!");
		}
	}

	public void UpdateInfo()
	{
		// The avatar field is a flag: "1" when the uploader holds a texture, "0" otherwise.
		if (imageUploader.haveTexture)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "avatar", "1");
		}
		else
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "avatar", "0");
		}

		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "nombre", nameProfile.text);
		// Dropdowns are stored by option index, not label, so the third option is saved as "2".
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "tipo_perfil", tipoProfile.value.ToString());

		if(accountType == 1)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "estilo", estiloProfile.value.ToString());
		}

		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "localidad", localidadProfile.value.ToString());

		if (accountType == 2)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "direccion", direccionProfile.text);
		}

		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "email_contacto", contactoProfile.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "honorario", honorarioProfile.value.ToString());

		if (accountType == 2)
		{
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "aforo", aforoProfile.text);
		}

		// Toggles are saved as "1" or "0".
		if (equipoSonidoProfile.isOn)
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "equipo_sonido", "1");
		else
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "equipo_sonido", "0");

		if (tecnicoSonidoProfile.isOn)
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "tecnico_sonido", "1");
		else
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "tecnico_sonido", "0");

		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "sobre_ti", sobreTiProfile.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "youtube", videoProfile.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "facebook", facebookProfile.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "twitter", twitterProfile.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "instagram", instagramProfile.text);
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "google", googleProfile.text);
		
		AS_MySQLFieldMethods.TryToUpload(accountInfo, currentId, UploadCallback);
	}

	void AccountInfoDownloaded(string message)
	{
		// The downloaded values are only logged here; no form control is filled from them.
		if (message.ToLower().Contains( "error" ))
			AS_Methods.Log(this,LogType.Error,"Account System: " + message);
		else
			AS_Methods.Log(this,LogType.Log,"Account System: " + message + " - Add any custom Logic here!");
	}
}
