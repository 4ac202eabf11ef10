/*
 * Fills one profile control when the scene starts, using the current account's stored fields.
 * Start reads the account name from Local\CurrentAccount. For each field flag that is set, it
 * reopens that account's ".edit" file, skips to the field's line and writes the value into the
 * shared InputField, Dropdown, Toggle or OpenURL reference. The edit flag decides whether the
 * value goes to an editable control or to display text and a link. The component then disables
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ArtistProfileInformationRead : MonoBehaviour {

    private string path;
    /// <summary>
    /// Each flag selects one line of the ".edit" file by zero-based position: name 0, type 1, style
    /// 2, localidad 3, contactEmail 4, honorary 5, soundEquip 6, soundTec 7, aboutYou 8, video 9,
    /// facebook 10, twitter 11, instagram 12, google 13. Flags are handled one after another, so
    /// when several are set they all write into the same control and the later one in Start wins.
    /// </summary>
    public bool name, type, style, localidad, contactEmail, honorary, soundEquip, soundTec, aboutYou, video, facebook, twitter, instagram, snapchat, google;

    /// <summary>
    /// Only soundEquip, soundTec, video, facebook, twitter, instagram and google check this; the
    /// other fields always go to the same control whichever mode is set.
    /// </summary>
    public bool edit;
    public InputField text;
    public Dropdown dropdown;
    public Toggle toggle;

    public OpenURL url;

    /// <summary>
    /// Holds the last link or handle read, so video, facebook, twitter, instagram and google all
    /// overwrite the same value.
    /// </summary>
    private string link;

	// Use this for initialization
	void Start () {
        
        // Paths are joined with backslashes onto persistentDataPath, and every file opened below
        // is resolved from this string.
        path = Application.persistentDataPath + "\\";
        // The first line of this file names the account, and "Accounts\<name>.edit" holds its
        // fields one per line. If either file is missing, File.OpenText throws, Start stops before
        // filling anything, and the component stays enabled.
        StreamReader reader = File.OpenText(path + "Local\\CurrentAccount");
        string currentAccount = reader.ReadLine();
        reader.Close();

        if (name) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            text.text = reader1.ReadLine();
            reader1.Close();
        }

        if (type) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            reader1.ReadLine();
            string line = reader1.ReadLine();
            reader1.Close();
            // The stored line is a dropdown index. int.Parse throws on non-numeric text, and it
            // also throws when the file ends before this line, because ReadLine then returns null.
            dropdown.value = int.Parse(line);
        }

        if (style) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            string line = reader1.ReadLine();
            reader1.Close();
            dropdown.value = int.Parse(line);
        }

        if (localidad) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            string line = reader1.ReadLine();
            reader1.Close();
            dropdown.value = int.Parse(line);
        }

        if (contactEmail) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            text.text = reader1.ReadLine();
            reader1.Close();
        }

        if (honorary) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            string line = reader1.ReadLine();
            reader1.Close();
            dropdown.value = int.Parse(line);
        }

        if (soundEquip) {
            if (!edit)
            {
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
                StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            reader1.ReadLine();
            link = reader1.ReadLine();
            reader1.Close();
            if (edit) {
                text.text = link;
            }
            else {
                url.URL = link;
            }
        }

        if (facebook) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
            link = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = link;
            }
            else
            {
                url.URL = link;
            }
        }

        if (twitter) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
            link = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = link;
            }
            else
            {
                url.URL = "twitter://user?screen_name=" + link;
            }
        }

        if (instagram) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
            link = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = link;
            }
            else
            {
                url.URL = "instagram://user?username=" + link;
            }
        }

        if (google) {
            StreamReader reader1 = File.OpenText(path + "Accounts\\" + currentAccount + ".edit");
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
            link = reader1.ReadLine();
            reader1.Close();
            if (edit)
            {
                text.text = link;
            }
            else
            {
                url.URL = link;
            }
        }

        // Unity runs Start only once per component, so re-enabling it later will not reload the
        // fields.
        enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
