/*
 * Fetches one column of one account row from a PHP endpoint and writes the value into whichever UI
 * targets are assigned on this component. A primary reader queries at Start and then makes each
 * object in secondaryObjects query with its own key. Those secondary readers copy the primary's
 * idToRead first, so they all read the same account. With completeProfile set, the id comes from
 * the TempStoreData on the "Temp" object instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;

public class RReadSpecificProfile : MonoBehaviour {

	public string idToRead;
	public string table = "accounts";
	public string query;
	public string key;

	public RawImage avatarImage;

	public InputField stringToModify;
	public Dropdown dropdownToModify;

	public Transform siEquipo;
	public Transform noEquipo;

	public Transform siTecnico;
	public Transform noTecnico;

	public InputField sobreTi;
	public Transform yt, fb, tw, ig, g;
	public bool primary;
	public bool secondary;
	public RReadSpecificProfile primaryID;

	private WWW accountData; 
	public bool completeProfile;
	
	private string path;

	public DownloadProfileImage downloader;


	public Transform[] secondaryObjects;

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

		if(completeProfile){
			idToRead = GameObject.Find("Temp").GetComponent<TempStoreData>().idToSearchProfile;
			StartQuery();
		}

		if(primary){
			StartQuery();
		}
		

	}

	public void StartQuery(){

		if(secondary){
			idToRead = primaryID.idToRead;
		}

		StartCoroutine("Query");


		// Secondaries start right away, not after this reply, because they only need idToRead,
		// which is already set.
		if(primary){

			for(int i = 0; i < secondaryObjects.Length; i++){
				
				RReadSpecificProfile secondaryReader = secondaryObjects[i].gameObject.GetComponent<RReadSpecificProfile>();
				secondaryReader.StartQuery();

			}	
		}


	}


	IEnumerator Query(){

		long numericId;
		// Only ids that parse as a long reach the request, so an empty or non-numeric idToRead
		// ends the coroutine with no UI change. Because the number is re-serialised, "0042" is
		// sent as 42.
		if(!long.TryParse(idToRead, out numericId)){
			yield break;
		}

		query = "SELECT " + key + " FROM " + table + " WHERE id = " + numericId.ToString();
		// Spaces are the only characters encoded. With key "name", table "accounts" and id 7, the
		// request carries SELECT%20name%20FROM%20accounts%20WHERE%20id%20=%207.
		accountData = new WWW("http://www.profiles-server.example/profiles.php?query_db=" + query.Replace(" ", "%20"));
		
		accountData.threadPriority = ThreadPriority.High;
		
		yield return accountData;
		
		
		string accountDataString = accountData.text;

		if(avatarImage != null){
		// Every assigned target below is filled from the same key value. An avatar flag of "1"
		// points downloader at the id's png, and anything else sets the default image.
		if(GetDataValue(accountDataString, key + ":") == "1"){
			downloader.url = "http://www.profiles-server.example/profile_image/" + idToRead + ".png";
			}else{
			downloader.SetDefaultImage();
		
			}
		}



		if(stringToModify != null){
			stringToModify.text = GetDataValue(accountDataString, key + ":");
			print("string: " + GetDataValue(accountDataString, key + ":"));
		}



		if(dropdownToModify != null){
			// int.Parse throws on a non-integer value, which ends the coroutine before the targets
			// below it are filled.
			dropdownToModify.value = int.Parse(GetDataValue(accountDataString, key + ":"));
			print("dropdown: " + GetDataValue(accountDataString, key + ":"));
		}


		if(siEquipo != null){
			if(GetDataValue(accountDataString, key + ":") == "1"){
				siEquipo.gameObject.SetActive(true);
				noEquipo.gameObject.SetActive(false);
			}else{
				siEquipo.gameObject.SetActive(false);
				noEquipo.gameObject.SetActive(true);
			}
			print("equipo: " + GetDataValue(accountDataString, key + ":"));
		}


		if(siTecnico != null){
			if(GetDataValue(accountDataString, key + ":") == "1"){
				siTecnico.gameObject.SetActive(true);
				noTecnico.gameObject.SetActive(false);
			}else{
				siTecnico.gameObject.SetActive(false);
				noTecnico.gameObject.SetActive(true);
			}
			print("tecnico: " + GetDataValue(accountDataString, key + ":"));
		}


if(yt != null){
	
	OpenURL urlOpener = yt.gameObject.GetComponent<OpenURL>();
	Button button = yt.gameObject.GetComponent<Button>();

	// A link value of five characters or fewer counts as empty: the button is made
	// non-interactable and URL keeps its previous value.
	if(GetDataValue(accountDataString, key + ":").Length > 5){
		urlOpener.URL = GetDataValue(accountDataString, key + ":");
	}else{

		button.interactable = false;
	}

}

if(fb != null){

	OpenURL urlOpener = fb.gameObject.GetComponent<OpenURL>();
	Button button = fb.gameObject.GetComponent<Button>();
	
	if(GetDataValue(accountDataString, key + ":").Length > 5){
		urlOpener.URL = GetDataValue(accountDataString, key + ":");
	}else{
		
		button.interactable = false;
	}
}

if(tw != null){
	
	OpenURL urlOpener = tw.gameObject.GetComponent<OpenURL>();
	Button button = tw.gameObject.GetComponent<Button>();
	
	if(GetDataValue(accountDataString, key + ":").Length > 5){
		urlOpener.URL = GetDataValue(accountDataString, key + ":");
	}else{
		
		button.interactable = false;
	}
}

if(ig != null){
	
	OpenURL urlOpener = ig.gameObject.GetComponent<OpenURL>();
	Button button = ig.gameObject.GetComponent<Button>();
	
	if(GetDataValue(accountDataString, key + ":").Length > 5){
		urlOpener.URL = GetDataValue(accountDataString, key + ":");
	}else{
		
		button.interactable = false;
	}
}

if(g != null){
	
	OpenURL urlOpener = g.gameObject.GetComponent<OpenURL>();
	Button button = g.gameObject.GetComponent<Button>();

	if(GetDataValue(accountDataString, key + ":").Length > 5){
		urlOpener.URL = GetDataValue(accountDataString, key + ":");
	}else{
		
		button.interactable = false;
	}
}

	}


	string GetDataValue(string data, string index){
		
		// Takes the text after the first occurrence of index, cut at the first '|' and then at the
		// first ';'. For example, "name:Ana|x:1" with "name:" gives "Ana". If index is absent,
		// IndexOf returns -1, so the text is taken from position index.Length - 1 instead.
		string value = data.Substring(data.IndexOf(index) + index.Length);
		
		if(value.Contains("|")){
			value = value.Remove(value.IndexOf("|"));
		}
		
		if(value.Contains(";")){
			value = value.Remove(value.IndexOf(";"));
		}
		
		return value;
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
