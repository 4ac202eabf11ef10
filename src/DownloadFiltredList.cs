/*
 * Downloads a filtered search list and then the profile files it names, into SearchList folders
 * under persistentDataPath. Start clears files from an earlier search, builds the list URL from
 * tipoDeCuenta and four dropdowns, and requests it. Results come back through UploadAndDownload's
 * static events: when a saved path ends in list.list, DownloadProfiles runs 0.1 s later, reads
 * that file line by line and requests one profile per accepted line. camera is enabled either when
 * the profile loop has counted the whole list or when an error text contains 404.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class DownloadFiltredList : MonoBehaviour {

	public UploadAndDownload downloader;
	public TimedObjectDestruction camera;

	public string[] names;
	public string url;
	public string tipoDeCuenta;
	public Dropdown tipo, estilo, localidad, honorario;

	private string[] fileNames;
	private string path;
	
	private string lastName;
	private int iterator;

	public string urlPHP = "http://www.profiles-server.example/upload_file.php";

	// Use this for initialization
	void Start () {

		path = Application.persistentDataPath + "/";

		if(!Directory.Exists(path + "Local\\SearchList\\Profiles\\"))
		{
			Directory.CreateDirectory(path + "Local\\SearchList\\Profiles\\");
		}

		// Start creates the Profiles folder before this call so that Directory.GetFiles assigns
		// fileNames. Without that folder, fileNames would stay null and the foreach in Refresh
		// would throw.
		Refresh();
		CreateURL();
		DownloadList();


	}

	void OnEnable()
	{
		if(downloader == null)
		{
			Debug.LogWarning("Downloader not initialised!");
			return;
		}
		
		UploadAndDownload.onDownloadComplete += OnDownloadComplete;
		UploadAndDownload.onError += OnError;
		UploadAndDownload.onProgress += OnProgress;
		UploadAndDownload.onSaved += OnSavedToDisk;
	}

	void OnDisable()
	{
		UploadAndDownload.onDownloadComplete -= OnDownloadComplete;
		UploadAndDownload.onError -= OnError;
		UploadAndDownload.onProgress -= OnProgress;
		UploadAndDownload.onSaved -= OnSavedToDisk;
	}

	void Refresh(){
		
		if(File.Exists(path + "Local\\SearchList\\list.list")){
			File.Delete(path + "Local\\SearchList\\list.list");
		}
		
		if(Directory.Exists(path + "Local\\SearchList\\Profiles\\")){
			fileNames = Directory.GetFiles(path + "Local\\SearchList\\Profiles\\");
		}
		
		foreach(string fileName in fileNames){
			File.Delete(fileName);
		}
		
		
	}

	void CreateURL(){


		if(tipoDeCuenta == "1"){
			// Dropdown values are zero-based option indexes. With localidad 3, tipo 0, estilo 2
			// and honorario 1, type "1" gives AccountLists/1/3/0/2/1/list.list, and type "2" drops
			// estilo to give AccountLists/2/3/0/1/list.list. Any other tipoDeCuenta leaves url
			// unchanged.
			url = "http://www.profiles-server.example/AccountLists/" + tipoDeCuenta + "/" + localidad.value.ToString() + "/" + tipo.value.ToString() + "/" 
				+ estilo.value.ToString() + "/" + honorario.value.ToString() + "/list.list";
		}
		
		if(tipoDeCuenta == "2"){
			url = "http://www.profiles-server.example/AccountLists/" + tipoDeCuenta + "/" + localidad.value.ToString() + "/" + tipo.value.ToString() + "/" 
				+  honorario.value.ToString() + "/list.list";
		}
		
		
	}

	void DownloadList(){

		downloader.downloadDirectory = path + "Local\\SearchList\\";
		downloader.Download(url, true);

	}

	void DownloadProfiles(){

		names = File.ReadAllLines(path + "Local\\SearchList\\list.list");

		downloader.downloadDirectory = path + "Local\\SearchList\\Profiles\\";

		if(tipoDeCuenta == "1"){

		foreach(string profileName in names){

			// Lines under five characters and lines equal to lastName are skipped. lastName takes
			// names[iterator], which is the next slot in order and not the current line. iterator
			// counts accepted lines, so camera is enabled only when every line is accepted:
			// "aaaaa","bbbbb" reaches 2.
			if(profileName.Length >= 5 && profileName != lastName){

				if(iterator < this.names.Length ){
					lastName = this.names[iterator];
					iterator++;
					if(iterator == this.names.Length ){
						camera.enabled = true;
					}
				}

				downloader.Download("http://www.profiles-server.example/Artistas/" + profileName, true);
			}
		
		}

		}
		
		if(tipoDeCuenta == "2"){

			foreach(string profileName in names){
				
				if(profileName.Length >= 5 && profileName != lastName){
					if(iterator < this.names.Length){
						lastName = this.names[iterator];
						iterator++;
						if(iterator == this.names.Length ){
							camera.enabled = true;
						}
					}
					
					downloader.Download("http://www.profiles-server.example/Locales/" + profileName, true);
				}
				
			}
		}





	}


	void OnDownloadComplete(UploadAndDownload.Data data)
	{
		Debug.Log("Download Competed, Donwloaded bytes : " + data.bytes.Length);
	}

	void OnSavedToDisk(string path)
	{
		Debug.Log("Data saved at path : " + path);

		// Solo la lista guardada lleva a descargar sus perfiles
		if(path.EndsWith("list.list")){
			Invoke("DownloadProfiles", 0.1f);
		}
	}

	void OnError(string error)
	{
		Debug.Log("Error in downloading, Error : " + error);

		if(error.Contains("404")){

			camera.enabled = true;
		}

	}
	void OnProgress(float progress)
	{

	}



	// Update is called once per frame
	void Update () {
	

		
	

	}
}
