/*
 * Writes account data to text files under persistentDataPath. The first Update runs
 * RegistrationSave or EditSave, depending on registration, and then disables the component. The
 * saved flag keeps the save from running again if the component is re-enabled. Registration writes
 * the current-account file, a per-user .registration record and memory.remember. Edit reads the
 * username back from the current-account file and writes a per-user .edit record.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;


public class SaveAccount : MonoBehaviour {

	private string path;
	private bool saved = false;


	public bool registration = false;

	public int accountLevel;

	public string username;
	public string password;
	public string email;
	public string secondaryEmail;

	public string name;


	public int artistAccount = 0;
	public int venueAccount = 0;
	public int publicAccount = 0;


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



	void Start () {

		path = Application.persistentDataPath + "\\";

		if(!Directory.Exists(path + "Local\\"))
		{
			Directory.CreateDirectory(path + "Local\\");
		}
		
		if(!Directory.Exists(path + "Accounts\\"))
		{
			Directory.CreateDirectory(path + "Accounts\\");
		}

	}

	void RegistrationSave(){
	

			saved = true;


		

			//Guardado en Local CLIENT
			StreamWriter LocalReg = File.CreateText(path + "Local\\CurrentAccount");
			// After the username comes one line per flag equal to 1: "1" for artistAccount, "2"
			// for venueAccount and "3" for publicAccount. Several set flags give several lines,
			// and EditSave reads only the first line.
			LocalReg.WriteLine(username);

			if(artistAccount == 1){
				LocalReg.WriteLine("1");
			}

			if(venueAccount == 1){
				LocalReg.WriteLine("2");
			}

			if(publicAccount == 1){
				LocalReg.WriteLine("3");
			}

			
			LocalReg.Close();



			string PathReg = path + "Accounts\\" + username + ".registration";
			// La contraseña se guarda como su SHA-512 en hexadecimal (mayúsculas), como en la base de datos
			string passwordHash = System.BitConverter.ToString(System.Security.Cryptography.SHA512.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(password))).Replace("-", string.Empty);

			StreamWriter RegistrationW = File.CreateText(PathReg);
			RegistrationW.WriteLine(accountLevel);
			RegistrationW.WriteLine(username);
			// SHA-512 yields 64 bytes, so the stored hash is 128 hex characters once the dashes
			// are removed. The same string is written to memory.remember.
			RegistrationW.WriteLine(passwordHash);
			RegistrationW.WriteLine(email);
			RegistrationW.WriteLine(secondaryEmail);
			RegistrationW.WriteLine(artistAccount);
			RegistrationW.WriteLine(venueAccount);
			RegistrationW.WriteLine(publicAccount);
		
			RegistrationW.Close();



			//Guardado "Recordar entradas CLIENT"
			StreamWriter RememberSave = File.CreateText(path + "Local\\memory.remember");
			RememberSave.WriteLine(username);
			RememberSave.WriteLine(passwordHash);
			RememberSave.WriteLine("1");
			RememberSave.Close();

			


	}

	void EditSave(){
		
		saved = true;

		// Local/CurrentAccount must already exist, as RegistrationSave writes it; File.OpenText
		// throws if the file is missing.
		StreamReader localAccount = File.OpenText(path + "Local\\CurrentAccount");
		string localUsername = localAccount.ReadLine();
		localAccount.Close();



		string PathServerEdit = path + "Accounts\\" + localUsername + ".edit";

		if(File.Exists(PathServerEdit)){
			File.Delete(PathServerEdit);
		}
			
		StreamWriter EditSaveServer = File.CreateText(PathServerEdit);
		EditSaveServer.WriteLine(name);
		EditSaveServer.WriteLine(type);

		// The line layout depends on venueAccount. A value of 0 adds style after type, for 14
		// lines. A value of 1 adds direction after localidad and aforo after honorary, for 15
		// lines. Any other value adds neither, for 13 lines. A reader must know venueAccount to
		// locate each field.
		if(venueAccount == 0){
			EditSaveServer.WriteLine(style);
		}

		EditSaveServer.WriteLine(localidad);

		if(venueAccount == 1){
			EditSaveServer.WriteLine(direction);
		}

		EditSaveServer.WriteLine(contactEmail);
		EditSaveServer.WriteLine(honorary);

		if(venueAccount == 1){
			EditSaveServer.WriteLine(aforo);
		}

		EditSaveServer.WriteLine(soundEquip);
		EditSaveServer.WriteLine(soundTec);
		EditSaveServer.WriteLine(aboutYou);
		EditSaveServer.WriteLine(video);
		EditSaveServer.WriteLine(facebook);
		EditSaveServer.WriteLine(twitter);
		EditSaveServer.WriteLine(instagram);
		EditSaveServer.WriteLine(google);

		EditSaveServer.Close();

	
	}

	void Update () {

		if(registration == true){
			if(saved != true){
				RegistrationSave();		
			}
		}
		else
		{
			if(saved != true){
				EditSave();		
			}
		}

		enabled = false;
	}
}
