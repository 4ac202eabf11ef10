using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ArtistProfileInformationRead : MonoBehaviour {

    private string path;
    public bool name, type, style, localidad, contactEmail, honorary, soundEquip, soundTec, aboutYou, video, facebook, twitter, instagram, snapchat, google;

    public bool edit;
    public InputField text;
    public Dropdown dropdown;
    public Toggle toggle;

    public OpenURL url;

    private string supp;

	// Use this for initialization
	void Start () {
        
        path = Application.persistentDataPath + "\\";
        StreamReader reader = File.OpenText(path + "Local\\CurrentAccount");
        string code = reader.ReadLine();
        reader.Close();

        if (name) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            text.text = reader1.ReadLine();
            reader1.Close();
        }

        if (type) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            string firstString1 = reader1.ReadLine();
            reader1.Close();
            int firstInt1 = 0;
            firstInt1 = int.Parse(firstString1);
            dropdown.value = firstInt1;
        }

        if (style) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            string firstString1 = reader1.ReadLine();
            reader1.Close();
            int firstInt1 = int.Parse(firstString1);
            dropdown.value = firstInt1;
        }

        if (localidad) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            string firstString1 = reader1.ReadLine();
            reader1.Close();
            int firstInt1 = 0;
            firstInt1 = int.Parse(firstString1);
            dropdown.value = firstInt1;
        }

        if (contactEmail) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            text.text = reader1.ReadLine();
            reader1.Close();
        }

        if (honorary) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            string firstString1 = reader1.ReadLine();
            reader1.Close();
            int firstInt1 = 0;
            firstInt1 = int.Parse(firstString1);
            dropdown.value = firstInt1;
        }

        if (soundEquip) {
            if (!edit)
            {
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                if (reader1.ReadLine() == "1")
                {
                    text.text = "Disponen de un equipo de sonido.";
                }
                else
                {
                    text.text = "No disponen de un equipo de sonido.";
                }
                reader1.Close();
            }
            else
            {
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                if (reader1.ReadLine() == "1")
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }
                reader1.Close();
            }
        }

        if (soundTec) {
            if (!edit)
            {
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                if (reader1.ReadLine() == "1")
                {
                    text.text = "Disponen de técnico de sonido.";
                }
                else
                {
                    text.text = "No disponen de técnico de sonido.";
                }
                reader1.Close();
            }
            else
            {
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                reader1.ReadLine();
                if (reader1.ReadLine() == "1")
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }
                reader1.Close();
            }
        }

        if (aboutYou) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            text.text = reader1.ReadLine();
            reader1.Close();
        }

        if (video) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            supp = reader1.ReadLine();
            reader1.Close();
            if (edit) {
                text.text = supp;
            }
            else {
                url.URL = supp;
            }
        }

        if (facebook) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            supp = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = supp;
            }
            else
            {
                url.URL = supp;
            }
        }

        if (twitter) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            supp = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = supp;
            }
            else
            {
                url.URL = "twitter://user?screen_name=" + supp;
            }
        }

        if (instagram) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            supp = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = supp;
            }
            else
            {
                url.URL = "instagram://user?username=" + supp;
            }
        }

        if (google) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + code + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            supp = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = supp;
            }
            else
            {
                url.URL = supp;
            }
        }

        enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
