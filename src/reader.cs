/*
 * Every frame, shows the first line of "Accounts\<textName>.edit" in text, or a not-found message
 * if the file is absent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class reader : MonoBehaviour
{
	public InputField text;
	public InputField textName;

	private string path;

	void Start ()
	{
		path = Application.persistentDataPath + "\\";
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (File.Exists (path + "Accounts\\" + textName.text + ".edit")) {
			StreamReader reader = File.OpenText (path + "Accounts\\" + textName.text + ".edit");
			text.text = reader.ReadLine ();
			reader.Close ();
		} else {
			text.text = "Error: the file " + textName.text + ".edit is not found.";
		}
	}
}
