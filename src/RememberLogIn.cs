/*
 * Fills the login fields from a saved file when the scene starts, then disables itself. When
 * re-enabled, it saves the username and password if the remember toggle is on, or deletes the file
 * if it is off, then disables again.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class RememberLogIn : MonoBehaviour
{
    public bool writen = false;
    public InputField username;
    public InputField password;
    private string path;
    public Toggle remember;

    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the file goes in Documents, next to the app bundle. For example,
            // ".../X/App.app/Data" loses its last five characters to become ".../X/App.app", then
            // its last segment to become ".../X", and the path becomes
            // ".../X/Documents/memory.remember".
            path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            path = path + Path.DirectorySeparatorChar + "Documents";
            path = path + Path.DirectorySeparatorChar + "memory.remember";
        }
        else
        {
            path = Path.Combine(Application.persistentDataPath, "memory.remember");
        }

        WriteLogin();

        enabled = false;
    }

    private void WriteLogin()
    {
        // The writen flag keeps the fields from being refilled if WriteLogin is called again.
        if (File.Exists(path) && !writen)
        {
            StreamReader rememberFile = File.OpenText(path);
            username.text = rememberFile.ReadLine();
            password.text = rememberFile.ReadLine();
            // Only a third line of exactly "1" turns the toggle on. Anything else, including a
            // missing line, turns it off.
            if (rememberFile.ReadLine() == "1")
            {
                remember.isOn = true;
            }
            else
            {
                remember.isOn = false;
            }

            rememberFile.Close();

            writen = true;
        }
    }
    void Update()
    {

        if (remember.isOn)
        {
            // The third line is always "1", because the file is only written while the toggle is
            // on.
            StreamWriter rememberFile = File.CreateText(path);
            rememberFile.WriteLine(username.text);
            rememberFile.WriteLine(password.text);
            rememberFile.WriteLine("1");
            rememberFile.Close();

            enabled = false;
        }
        else
        {
            // File.Delete does not throw when the file does not exist, so turning the toggle off
            // with no saved file is harmless.
            File.Delete(path);
            enabled = false;
        }

    }


}
