/*
 * Fills one profile UI widget from a downloaded account row, with the inspector's boolean flags
 * choosing which columns to apply. Start takes the account ID from the shared TempStoreData on the
 * "Temp" object: the own ID for edit or own views, or the searched ID for search views. It then
 * calls TryGetInfo, whose callback GetInfo copies each flagged column into the text field,
 * dropdown, toggle, link opener or image downloader. When chain is set, GetInfo hands it the same
 * ID and starts its download only after this one succeeds, so the components on a screen load one
 * after another.
 */
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;

public class GetFieldDB : MonoBehaviour {

	public bool avatar;

	public bool name;

	public bool type;

	public bool style;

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

	public bool google;

	public bool likes;

	public bool visits;

	public InputField text;

	public Dropdown dropdown;

	public Toggle toggle;

	public OpenURL url;

	public bool search;

	public bool edit;

	public bool own;

	public Transform disponenEquipoSonido;

	public Transform noDisponenEquipoSonido;

	public Transform disponenTecnicoSonido;

	public Transform noDisponenTecnicoSonido;

	public DownloadProfileImage downloader;

	public UploadProfileImage uploader;

	public GetFieldDB chain;

	public GameObject temp;

	public NextScreenModifer buttonNextScreen;

	private string link;

	public string currentID;

	private string path;

	private string typeAccount;

	/// <summary>
	/// Holds the downloaded column values; each component has its own, so every chained component
	/// downloads the row separately.
	/// </summary>
	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	private void Start()
	{
		temp = GameObject.Find("Temp");
		TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();

		// The three flags are checked independently, so each true flag starts its own download; if
		// search is set together with edit or own, the searched ID is the last one assigned and
		// wins.
		if(edit)
		{
			currentID = tempStoreData.id;
			TryGetInfo();
		}
		if(own)
		{
			currentID = tempStoreData.id;
			TryGetInfo();
		}
		if(search)
		{
			currentID = tempStoreData.idToSearchProfile;
			TryGetInfo();
		}
	}

	public void TryGetInfo()
	{
		// currentID must be decimal digits; int.Parse throws on null, empty or non-numeric text,
		// and then no download starts.
		AS_MySQLFieldMethods.TryToDownload(accountInfo, int.Parse(currentID), GetInfo);
	}

	private void GetInfo(string message)
	{
		// Any message containing "error" in any letter case counts as failure; the widgets keep
		// their previous contents and the chain is not started.
		if (message.ToLower().Contains("error"))
		{
			AS_Methods.Log(this, LogType.Error,"Account System: " + message);
		}
		else
		{
			if(avatar)
			{
				// An avatar value of "1" means an uploaded image exists; the image file is named
				// after the account ID, so ID 42 loads 42.png, and any other value shows the
				// default image.
				if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"avatar") == "1")
				{
					// uploader is optional; when present it is told an image already exists.
					if(uploader != null)
					{
						uploader.haveTexture = true;
					}
					downloader.url = "http://www.profile-host.example/profile_image/" + currentID + ".png";
					downloader.hasImage = true;
					downloader.DownloadImage();
				}
				else
				{
					downloader.SetDefaultImage();
				}

			}

			// Name, direction, contact email, aforo, about, likes and visits all write the same
			// text field, so if several of these flags are ticked, the last one in this order is
			// what stays.
			if(name)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"nombre");
			}

			if(type)
			{
				// The stored number is used directly as the dropdown index, so it must match the
				// option order; a non-numeric value throws and stops the rest of GetInfo,
				// including the chain.
				dropdown.value = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tipo_perfil"));
			}

			if(style)
			{
				dropdown.value = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"estilo"));
			}

			if(localidad)
			{
				dropdown.value = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"localidad"));
			}

			if(direction)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"direccion");
			}

			if(contactEmail)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"email_contacto");
			}

			if(honorary)
			{
				dropdown.value = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"honorario"));
			}

			if(aforo)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"aforo");
			}

			if(soundEquip)
			{
				// Outside edit mode one of the paired available / not-available objects is shown;
				// in edit mode the toggle is set instead. Any value other than exactly "1",
				// including empty, counts as not available.
				if(!edit)
				{
					if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"equipo_sonido") == "1")
					{
						disponenEquipoSonido.gameObject.SetActive(true);
						noDisponenEquipoSonido.gameObject.SetActive(false);
					}
					else
					{
						disponenEquipoSonido.gameObject.SetActive(false);
						noDisponenEquipoSonido.gameObject.SetActive(true);
					}
				}
				else
				{
					if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"equipo_sonido") == "1") { toggle.isOn = true; }
					else { toggle.isOn = false; }
				}
			}

			if(soundTec)
			{
				if(!edit)
				{
					if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tecnico_sonido") == "1")
					{
						disponenTecnicoSonido.gameObject.SetActive(true);
						noDisponenTecnicoSonido.gameObject.SetActive(false);
					}
					else
					{
						disponenTecnicoSonido.gameObject.SetActive(false);
						noDisponenTecnicoSonido.gameObject.SetActive(true);
					}
				}
				else
				{
					if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tecnico_sonido") == "1") { toggle.isOn = true; }
					else { toggle.isOn = false; }
				}
			}

			if(aboutYou)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"sobre_ti");
			}

			if(video)
			{ 
				// In edit mode the link is placed in the text field for editing; otherwise it is
				// handed to the OpenURL component and StartURL is called. link is shared by all
				// five social flags, so only the last ticked one remains in it.
				link = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"youtube");
				if(edit) { text.text = link; }
				else { url.URL = link; url.StartURL(); }

			}

			if(facebook)
			{ 
				link = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"facebook");
				if(edit) { text.text = link; }
				else { url.URL = link; url.StartURL();}
			}

			if(twitter)
			{
				link = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"twitter");
				if(edit) { text.text = link; }
				else { url.URL = link; url.StartURL();}
			}

			if(instagram)
			{ 
				link = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"instagram");
				if(edit) { text.text = link; }
				else { url.URL = link; url.StartURL();}
			}

			if(google)
			{ 
				link = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"google");
				if(edit) { text.text = link; }
				else { url.URL = link; url.StartURL();}
			}

			if(likes)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"likes");
			}

			if(visits)
			{
				text.text = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"visitas");
			}

			if(buttonNextScreen != null)
			{
				// tipo "1" sets perfilArtistaView, and any other value sets perfilLocalView;
				// neither flag is cleared here.
				if(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"tipo") == "1")
				{
					buttonNextScreen.perfilArtistaView = true;
				}
				else
				{
					buttonNextScreen.perfilLocalView = true;
				}
			}

			if(chain != null)
			{
				// The chained component's own ID from its Start is replaced by this one before it
				// downloads.
				chain.currentID = currentID;
				chain.TryGetInfo();
			}

		}
	}
}
