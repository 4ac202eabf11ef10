/*
 * Loads a saved account from its ".registration" file under persistentDataPath, then writes a
 * "Local\CurrentAccount" file on the first Update. When modify is false, the name comes from
 * "memory.remember" if repeated is set, and from the username field otherwise. When modify is
 * true, the name always comes from memory.remember, and the values written come from
 * registrationModifer. Update disables the component after one write.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class CurrentAccount : MonoBehaviour
{
	public bool modify;
	public bool repeated;
	public RegistrationModifer registrationModifer;
	public InputField username;
	/// <summary>
	/// name first holds the file to open, then is replaced by the name line inside the registration
	/// file.
	/// </summary>
	private string name, path;
	private int type;
	private string pass, email, secEmail, admin;


	void Start ()
	{
		// Paths use backslash separators.
		path = Application.persistentDataPath + "\\";
		if (modify == false)
		{
			//load saved account name
			if (repeated) {
				StreamReader read = File.OpenText (path + "Local\\memory.remember");
				name = read.ReadLine ();
				read.Close ();
			} else {
				name = username.text;
			}
			Debug.Log (name);
			StreamReader reader = File.OpenText (path + "Accounts\\" + name + ".registration");
			// Registration line order: admin, name, password, email, secondary email, then three
			// 0/1 type flags.
			admin = reader.ReadLine ();
			Debug.Log (admin);
			name = reader.ReadLine ();
			Debug.Log (name);
			pass = reader.ReadLine ();
			email = reader.ReadLine ();
			Debug.Log (email);
			secEmail = reader.ReadLine ();
			Debug.Log (secEmail);
			// type takes the number of the last flag equal to 1; e.g. flags 1,0,1 give 3, and all
			// zeros leave type unchanged. int.Parse throws on a missing or non-numeric line.
			int typeFlag = int.Parse (reader.ReadLine ());
			if (typeFlag == 1) {
				type = 1;
			}
			typeFlag = int.Parse (reader.ReadLine ());
			if (typeFlag == 1) {
				type = 2;
			}
			typeFlag = int.Parse (reader.ReadLine ());
			if (typeFlag == 1) {
				type = 3;
			}
			reader.Close ();
		} else {
			StreamReader read = File.OpenText (path + "Local\\memory.remember");
			name = read.ReadLine ();
			read.Close ();
			StreamReader reader = File.OpenText (path + "Accounts\\" + name + ".registration");
			admin = reader.ReadLine ();
			name = reader.ReadLine ();
			pass = reader.ReadLine ();
			email = reader.ReadLine ();
			secEmail = reader.ReadLine ();
			int typeFlag = int.Parse (reader.ReadLine ());
			if (typeFlag == 1) {
				type = 1;
			}
			typeFlag = int.Parse (reader.ReadLine ());
			if (typeFlag == 1) {
				type = 2;
			}
			typeFlag = int.Parse (reader.ReadLine ());
			if (typeFlag == 1) {
				type = 3;
			}
			reader.Close ();
		}
	}

	void Update ()
	{
		if (modify == false) {
			//make file
			StreamWriter writer = File.CreateText (path + "Local\\CurrentAccount");
			// Written order is name, type, password, email, secondary email, admin, which differs
			// from the registration file's order.
			writer.WriteLine (name);
			writer.WriteLine (type);
			writer.WriteLine (pass);
			writer.WriteLine (email);
			writer.WriteLine (secEmail);
			writer.WriteLine (admin);
			writer.Close ();
		} else {
			StreamWriter writer = File.CreateText (path + "Local\\CurrentAccount");
			writer.WriteLine (registrationModifer.name);
			writer.WriteLine (registrationModifer.type);
			writer.WriteLine (registrationModifer.password);
			writer.WriteLine (registrationModifer.email);
			writer.WriteLine (registrationModifer.secondaryEmail);
			writer.WriteLine (registrationModifer.admin);
			writer.Close ();
		}
		enabled = false;
	}

}
