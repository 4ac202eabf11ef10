/*
 * Decides at startup whether to log in automatically. It builds the path of a "memory.remember"
 * file that holds a username line and a password line. When start is set and the file exists, it
 * copies the two lines into LoginDB and calls LogInS; otherwise it opens the inicioSesion screen
 * through NextScreen. LogOut deletes that file and blanks the session and history fields in
 * TempStoreData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class CheckFirstLogin : MonoBehaviour {

    public LoginDB logIn;
    public Button nextScreenButton;
    public NextScreen nextScreen;
    private string path;
    public bool start;
    public string name, pass;
    public GameObject temp;

    AS_AccountInfo accountInfo = new AS_AccountInfo();

	// Use this for initialization
	void Start () {
        temp = GameObject.Find("Temp");


        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, five characters are cut from the end of dataPath, then everything from
            // the last '/' onward. For example, "/p/q/r12345" becomes "/p/q/r", then "/p/q",
            // giving "/p/q/Documents/memory.remember".
            path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            path = path + Path.DirectorySeparatorChar + "Documents";
            path = path + Path.DirectorySeparatorChar + "memory.remember";
        }
        else
        {
            path = Path.Combine(Application.persistentDataPath, "memory.remember");
        }

        if (start) {
            if (File.Exists(path))
            {
                StreamReader reader = File.OpenText(path);
                logIn.username_s = reader.ReadLine();
                logIn.password_s = reader.ReadLine();
                reader.Close();
                logIn.LogInS();
            }
            else {
                nextScreenButton.interactable = true;
                nextScreen.inicioSesion = true;
                nextScreen.blog = false;
                nextScreen.enabled = true;
            }
        }
	}

    public void LogOut() {
        // File.Delete does not throw when the file is already gone.
        File.Delete(path);
        TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();
        tempData.id = string.Empty;
        tempData.currentAccountType = string.Empty;
        tempData.currentAccountPassword = string.Empty;
        tempData.idToSearchProfile = string.Empty;
        tempData.profilesToSearch = string.Empty;
        tempData.eventsToSearch = string.Empty;
        tempData.currentScene = string.Empty;
        tempData.pastScene = string.Empty;
        tempData.pastPastScene = string.Empty;
        tempData.page = string.Empty;
    }
}
