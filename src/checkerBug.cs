/*
 * Shows a status line for each local data file. The CurrentAccount file is checked once in Start,
 * and its first line is put into nameAcc. The registration and .edit files for that name, and
 * memory.remember, are checked every frame. When the .edit file exists, its first line is shown in
 * anotherNameReturn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class checkerBug : MonoBehaviour
{
	public Text currentAccOK, regDataOK, profileDataOK, memoryOK;
	public InputField nameAcc;
	public InputField anotherNameReturn;

	private string name;

	public string OK = "OK";
	public string error = "error";

	void Start ()
	{
		if (File.Exists (Application.persistentDataPath  + "\\Local\\CurrentAccount")) {
			currentAccOK.text = "current account data status: " + OK;
			StreamReader reader = File.OpenText (Application.persistentDataPath + "\\Local\\CurrentAccount");
			name = reader.ReadLine ();
			nameAcc.text = name;
			currentAccOK.text = "current account data status: " + OK + " <<< " + nameAcc.text;
			reader.Close ();
		} else {
			currentAccOK.text = error;
		}
	}

	void Update ()
	{
		// Checked every frame, so editing nameAcc updates these lines at once.
		if (File.Exists (Application.persistentDataPath  + "\\Accounts\\" + nameAcc.text + ".registration")) {
			regDataOK.text = "registration data status for " + nameAcc.text + ": " + OK;
		} else {
			regDataOK.text = "registration data status for " + nameAcc.text + ": " + error;
		}

		if (File.Exists (Application.persistentDataPath  + "\\Accounts\\" + nameAcc.text + ".edit")) {
			profileDataOK.text = "profile data status for " + nameAcc.text + ": " + OK;
			StreamReader reader = File.OpenText (Application.persistentDataPath + "\\Accounts\\" + nameAcc.text + ".edit");
			anotherNameReturn.text = reader.ReadLine ();
			reader.Close ();
		} else {
			profileDataOK.text = "profile data status for " + nameAcc.text + ": " + error;
		}

		if (File.Exists (Application.persistentDataPath  + "\\Local\\memory.remember")) {
			memoryOK.text = "memory data status: " + OK;
		} else {
			memoryOK.text = "memory data status: " + error;
		}
	}
}
