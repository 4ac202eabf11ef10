/*
 * Loads one profile value from the current account's .edit file into a UI control when the scene
 * starts. Start first reads the account name from Local\CurrentAccount. Then, for each flag that
 * is set, it reopens Accounts\<name>.edit, skips a fixed count of lines and reads the line
 * belonging to that flag, from name on the first line to Google on the fifteenth. Numeric lines
 * become dropdown indexes, "1"-or-other lines become toggle states or fixed Spanish sentences, and
 * link lines go to a text field or to the OpenURL target depending on edit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LocalProfileInformationRead : MonoBehaviour {

	/// <summary>
	/// Root of app storage with a backslash appended; every file below is built from it with
	/// backslash separators.
	/// </summary>
	private string path;
	/// <summary>
	/// Holds the last link read by the video or social blocks; each later block overwrites it.
	/// </summary>
	private string link;
	/// <summary>
	/// Each flag selects one line of the .edit file; with several set, later blocks overwrite the
	/// same text, dropdown or toggle.
	/// </summary>
	public bool name;
	public bool type;
	public bool localidad;
	public bool direction;
	public bool contactEmail;
	public bool honorary;
	public bool aforo;
	public bool soundEquip;
	public bool soundTec;
	public bool aboutYou;
	public bool video;
	public bool facebook;
	public bool twitter;
	public bool instagram;
	public bool snapchat;
	public bool google;
	/// <summary>
	/// True fills the editable controls; false fills read-only sentences or the OpenURL target
	/// instead.
	/// </summary>
	public bool edit;
	public InputField text;
	public Dropdown dropdown;
	public Toggle toggle;
	public OpenURL url;

	// Use this for initialization
	void Start () {
		path = Application.persistentDataPath + "\\";
		
		// The first line of Local\CurrentAccount names the account whose .edit file every block
		// reads; File.OpenText throws if the file is missing.
		StreamReader current = File.OpenText(path + "Local\\CurrentAccount");
		string currentAccount = current.ReadLine();
		current.Close();
		
		// Nombre del local
		if (name){
			// The venue name is the first line, so no lines are skipped.
			StreamReader nameReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			text.text = nameReader.ReadLine();
			nameReader.Close();
		}
		
		//Tipo de sala
		if (type){
			// Each block reopens the file from the start, so it must skip every earlier line; type
			// is the second line.
			StreamReader typeReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			typeReader.ReadLine();
			
			string numType = typeReader.ReadLine();
			typeReader.Close();
			// The stored number is the dropdown index; int.Parse throws on a non-numeric line, and
			// on null when the file has fewer lines.
			dropdown.value = int.Parse(numType);
		}
		
		//Localidad
		if (localidad){
			StreamReader localidadReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			localidadReader.ReadLine();
			localidadReader.ReadLine();

			// The third line holds the province index, read the same way as type.
			string numProvince = localidadReader.ReadLine();
			localidadReader.Close();
			dropdown.value = int.Parse(numProvince);
		}
		
		// Dirección
		if (direction){
			StreamReader directionReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			directionReader.ReadLine();
			directionReader.ReadLine();
			directionReader.ReadLine();
			
			// The fourth line is the address, copied as text.
			text.text = directionReader.ReadLine();
			directionReader.Close();
		}
		
		// Mail de contacto
		if (contactEmail){
			StreamReader emailReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			emailReader.ReadLine();
			emailReader.ReadLine();
			emailReader.ReadLine();
			emailReader.ReadLine();
			
			// The fifth line is the contact email.
			text.text = emailReader.ReadLine();
			emailReader.Close();
		}
		
		// Nº honorarios
		if (honorary){
			StreamReader honorariosReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			honorariosReader.ReadLine();
			honorariosReader.ReadLine();
			honorariosReader.ReadLine();
			honorariosReader.ReadLine();
			honorariosReader.ReadLine();
			
			// The sixth line is the fee option, stored as a dropdown index.
			string numHonor = honorariosReader.ReadLine();
			honorariosReader.Close();
			dropdown.value = int.Parse(numHonor);
		}
		
		//Aforo
		if (aforo){
			StreamReader aforoReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			aforoReader.ReadLine();
			aforoReader.ReadLine();
			aforoReader.ReadLine();
			aforoReader.ReadLine();
			aforoReader.ReadLine();
			aforoReader.ReadLine();
			
			// The seventh line is the capacity, shown as text rather than parsed.
			text.text = aforoReader.ReadLine();
			aforoReader.Close();
		}
		
		// Equipo de sonido
		if (soundEquip)
		{
			// Si estamos en el modo de lectura corta...
			if (!edit)
			{
				StreamReader equipoReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
				//Saltar líneas pre-cargadas
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
			
				// The eighth line is a flag; only the exact string "1" counts as yes, and anything
				// else, including a missing line, gives the negative sentence.
				string ReaderInput = equipoReader.ReadLine();
				if (ReaderInput == "1")
				{
					text.text = "Disponen de un equipo de sonido.";
				}
				else text.text = "No disponen de un equipo de sonido.";
				equipoReader.Close();
			}
			// Si estamos en el modo de edición...
			else
			{
				StreamReader equipoReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
				//Saltar líneas pre-cargadas
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
				equipoReader.ReadLine();
			
				// Same eighth line, mapped onto the toggle in edit mode.
				string ReaderInput = equipoReader.ReadLine();
				if (ReaderInput == "1")
				{
					toggle.isOn = true;
				}
				else toggle.isOn = false;
				equipoReader.Close();
			}
		}
		
		// Manager de sonido
		if (soundTec)
		{
			// Si estamos en el modo de lectura corta...
			if (!edit)
			{
				StreamReader techReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
				//Saltar líneas pre-cargadas
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();

				// The ninth line is the sound technician flag, read like the equipment flag.
				string ReaderInput = techReader.ReadLine();
				if (ReaderInput == "1")
				{
					text.text = "Disponen de técnico de sonido.";
				}
				else text.text = "No disponen de técnico de sonido.";
				
				techReader.Close();
			}
			// Si estamos en el modo de edición...
			else
			{
				StreamReader techReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
				//Saltar líneas pre-cargadas
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();
				techReader.ReadLine();

				string ReaderInput = techReader.ReadLine();
				if (ReaderInput == "1")
				{
					toggle.isOn = true;
				}
				else toggle.isOn = false;
				techReader.Close();
			}
		}
		
		// Sobre ti
		if (aboutYou){
			StreamReader aboutYouReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			aboutYouReader.ReadLine();
			
			// The tenth line is the free-text description.
			text.text = aboutYouReader.ReadLine();
			aboutYouReader.Close();
		}
		
		// Video
		if (video){
			StreamReader videoReader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			videoReader.ReadLine();
			// The eleventh line is the video link; edit mode shows it in the text field, otherwise
			// it becomes the OpenURL target unchanged.
			link = videoReader.ReadLine();
			videoReader.Close();
			
			// En función del modo se pondrá un valor u otro
			if (edit)
			{
				text.text = link;
			}
			else
			{
				url.URL = link;
			}
		}
		
		// Facebook
		if (facebook){
			StreamReader loader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			// The twelfth line is the Facebook link, used as stored.
			link = loader.ReadLine();
			loader.Close();
			
			// En función del modo se pondrá un valor u otro
			if (edit)
			{
				text.text = link;
			}
			else
			{
				url.URL = link;
			}
		}
		
		// Twitter
		if (twitter){
			StreamReader loader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			// The thirteenth line holds a bare Twitter screen name, which is appended to the
			// Twitter app's user URI prefix outside edit mode.
			link = loader.ReadLine();
			loader.Close();
			
			// En función del modo se pondrá un valor u otro
			if (edit)
			{
				text.text = link;
			}
			else
			{
				url.URL = "twitter://user?screen_name=" + link;
			}
		}
		
		// Instagram
		if (instagram){
			StreamReader loader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			// The fourteenth line holds an Instagram user name, prefixed the same way for the
			// Instagram app.
			link = loader.ReadLine();
			loader.Close();
			
			// En función del modo se pondrá un valor u otro
			if (edit)
			{
				text.text = link;
			}
			else
			{
				url.URL = "instagram://user?username=" + link;
			}
		}
		
		// Google
		if (google){
			StreamReader loader = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
			//Saltar líneas pre-cargadas
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			loader.ReadLine();
			// The fifteenth line, the last one read, is the Google link, used as stored.
			link = loader.ReadLine();
			loader.Close();
			
			// En función del modo se pondrá un valor u otro
			if (edit)
			{
				text.text = link;
			}
			else
			{
				url.URL = link;
			}
		}
		
		// Start does not run again when the component is re-enabled, so values load only once.
		this.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
