/*
 * Reads the logged-in account ID from a local file, downloads that account and caches its fields
 * on disk. Start ensures the Local and Accounts folders exist under the persistent data path,
 * reads the first line of Local\CurrentID and starts the download. GetInfoRegistration copies the
 * login fields. For account types other than "3", GetInfo then reads the profile fields and
 * WriteInfo writes the two files. Every successful path ends by enabling the camera component; on
 * a download error nothing is written and it stays off.
 */
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class GetInfoDB : MonoBehaviour {

	private string path;

	public TimedObjectDestruction camera;

	public string currentID;

	public string username;

	public string password;

	public string email;

	public string email2;

	public string accountType;

	public string name;

	public int type;

	public int style;

	public int country;

	public int localidad;

	public string direction;

	public string contactEmail;

	public int honorary;

	public string aforo;

	public int soundEquip;

	public int soundTec;

	public string aboutYou;

	public string video;

	public string facebook;

	public string twitter;

	public string instagram;

	public string snapchat;

	public string google;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start () 
	{
		path = Application.persistentDataPath + @"\";
		if (!Directory.Exists(path + @"Local\"))
		{
			Directory.CreateDirectory(path + @"Local\");
		}
		if (!Directory.Exists(path + @"Accounts\"))
		{
			Directory.CreateDirectory(path + @"Accounts\");
		}
		// CurrentID must already exist (LoginDB and RegistrationDB write it), and its first line
		// must be a number for int.Parse below.
		var sr = File.OpenText(path + @"Local\CurrentID");	
		currentID = sr.ReadLine();	
		sr.Close();


		AS_MySQLFieldMethods.TryToDownload(accountInfo, int.Parse(currentID), GetInfoRegistration);
	}


	private void GetInfoRegistration(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			AS_Methods.Log(this, LogType.Error,"Account System: " + message);
		}
		else
		{
			AS_Methods.Log(this, LogType.Log, "Account System: " + message + " - Add any custom Logic here!");

			username = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"username");
			password = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"password");
			email = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"email");
			email2 = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"email_2");
			accountType = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tipo");

			// Type "3" accounts skip the profile fields and the .edit file and move straight on by
			// enabling the camera.
			if(accountType != "3")
			{
				GetInfo();
			}
			else
			{
				camera.enabled = true;
			}
		}
	}

	private void GetInfo()
	{
		name = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"nombre");
		// int.Parse throws on an empty or non-numeric column, which stops before WriteInfo and
		// leaves the camera disabled.
		type = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tipo_perfil"));
		// style applies only to type "1", and direction and aforo only to type "2"; for other
		// types those fields are neither read nor written.
		if(accountType == "1")
		{
			style = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"estilo"));
		}
		localidad = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"localidad"));
		if(accountType == "2")
		{
			direction = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"direccion");
		}
		contactEmail = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"email_contacto");
		honorary = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"honorario"));
		if(accountType == "2")
		{
			aforo = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"aforo");
		}
		// Stored as 1 only for exactly "1"; anything else, including empty, becomes 0.
		if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"equipo_sonido") == "1")
		{
			soundEquip = 1;
		}
		else
		{
			soundEquip = 0;
		}
		if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tecnico_sonido") == "1")
		{
			soundTec = 1;
		}
		else
		{
			soundTec = 0;
		}
		aboutYou = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"sobre_ti");
		video = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"youtube");
		facebook = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"facebook");
		twitter = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"twitter");
		instagram = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"instagram");
		google = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"google");
		WriteInfo();
	}

	private void WriteInfo()
	{
		// The .edit file is plain lines with no field names, so a reader must follow the same
		// order and type conditions. Type "1" gives 15 lines (style after the profile type), and
		// type "2" gives 16 (direction after localidad and aforo after honorary), each ending with
		// "End file.". CreateText overwrites any earlier file for the same username.
		StreamWriter writer = File.CreateText(path + @"Accounts\" +  username + ".edit");
		writer.WriteLine(name);
		writer.WriteLine(type);
		if(accountType == "1")
		{
			writer.WriteLine(style);
		}
		writer.WriteLine(localidad);
		if(accountType == "2")
		{
			writer.WriteLine(direction);
		}
		writer.WriteLine(contactEmail);
		writer.WriteLine(honorary);
		if(accountType == "2")
		{
			writer.WriteLine(aforo);
		}
		writer.WriteLine(soundEquip);
		writer.WriteLine(soundTec);
		writer.WriteLine(aboutYou);
		writer.WriteLine(video);
		writer.WriteLine(facebook);
		writer.WriteLine(twitter);
		writer.WriteLine(instagram);
		writer.WriteLine(google);
		writer.WriteLine("End file.");
		writer.Close();
		// CurrentAccount holds five lines in fixed order: username, account type, password, email
		// and second email.
		StreamWriter writeCurrentAccount = File.CreateText(path + @"Local\CurrentAccount");
		writeCurrentAccount.WriteLine(username);
		writeCurrentAccount.WriteLine(accountType);
		writeCurrentAccount.WriteLine(password);
		writeCurrentAccount.WriteLine(email);
		writeCurrentAccount.WriteLine(email2);
		writeCurrentAccount.Close();
		// Enabling the camera component hands control to the next step; this component then
		// disables itself.
		camera.enabled = true;
		this.enabled = false;
	}

	void Update () 
	{

	}
}
