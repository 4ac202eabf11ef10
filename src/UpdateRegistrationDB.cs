/*
 * Changes the stored password of the account whose name is kept in a local file. On Start it
 * creates the Local and Accounts folders, reads the username, and logs in with the old password.
 * The returned ID is used to download the account record, replace its password field with a hash
 * of the new password, and upload it back. A successful upload enables the camera component.
 */
using UnityEngine;
using System;
using System.IO;
using UnityEngine.UI;


public class UpdateRegistrationDB : MonoBehaviour
{
    string path;
    int ID;
    public TimedObjectDestruction camera;

    public string username;
    public InputField oldPassword;
    public InputField newPassword;
    public InputField newEmail;
    AS_AccountInfo accountInfo = new AS_AccountInfo();
    // Use this for initialization
    void Start()
    {
		// Every file path below is this folder plus a backslash-joined name.
		path = Application.persistentDataPath + "\\";

        if (!Directory.Exists(path + "Local\\"))
        {
			Directory.CreateDirectory(path + "Local\\");
        }

        if (!Directory.Exists(path + "Accounts\\"))
        {
			Directory.CreateDirectory(path  + "Accounts\\");
        }

        ReadName();
    }

    void ReadName()
    {
		// Only the first line is read, and File.OpenText throws if the file does not exist.
		StreamReader currentAccount = File.OpenText(path + "Local\\CurrentAccount");
        username = currentAccount.ReadLine();
        currentAccount.Close();
        LogInUsername(username);
    }

    void LogInUsername(string username)
    {
        // Login runs from Start, so oldPassword must already hold text when the component starts.
        AS_MySQLFieldMethods.TryToLogin(username, oldPassword.text, LoginCallback);
    }

    void LoginCallback(string returnedMessage)
    {

        if (AS_ErrorHandling.IsAnError(returnedMessage))
        {
            return;
        }

        // A reply that is not an error is taken as the numeric account ID, and Convert.ToInt32
        // throws on any other text.
        ID = System.Convert.ToInt32(returnedMessage);

        AS_MySQLFieldMethods.TryToDownload(accountInfo, ID, DownloadCallback);

    }

    void DownloadCallback(string message)
    {
        if (message.ToLower().Contains("error"))
        {
            AS_Methods.Log(this, LogType.Error, "Account System: " + message);
            return;
        }

        // Only the password field changes; other fields keep the values just downloaded.
        // Stored as the upper-case hex SHA-512 of the new password, as SettingsDB does.
        byte[] hashValue = System.Security.Cryptography.SHA512.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(newPassword.text));
        string passwordToSend = string.Empty;
        // Each byte becomes two hex digits, for example 10 -> "a" -> "0a" -> "0A", which gives 128
        // characters in total.
        for (int i = 0; i < hashValue.Length; i++) passwordToSend += System.Convert.ToString(hashValue[i], 16).PadLeft(2, '0').ToUpper();
        AS_MySQLFieldMethods.SetFieldValue(accountInfo, "password", passwordToSend);

        AS_MySQLFieldMethods.TryToUpload(accountInfo, ID, UploadCallback);

    }

    void UploadCallback(string message)
    {
        if (message.ToLower().Contains("error"))
        {
            AS_Methods.Log(this, LogType.Error, "Account System: " + message);
            return;
        }

        // The TimedObjectDestruction component is enabled only after the upload succeeds.
        camera.enabled=true;

        AS_Methods.Log(this, LogType.Log, "Account System: " + message + " - Add any custom Logic here!");

    }


    // Update is called once per frame
    void Update()
    {

    }
}
