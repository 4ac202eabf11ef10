/*
 * Keeps the details of the current account. Start loads them line by line from
 * Local\CurrentAccount and then disables the component. Each time it is re-enabled, Update writes
 * them to Accounts\<name>.registration and disables it again, so one enable produces one save.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class RegistrationModifer : MonoBehaviour
{
    [SerializeField] public string admin;

    [SerializeField] public string name;

    [SerializeField] public string password;

    [SerializeField] public string email;

    [SerializeField] public string secondaryEmail;

    [SerializeField] public string artista = "0";
    [SerializeField] public string local = "0";
    [SerializeField] public string publico = "0";

    [SerializeField] public string type;

    private string path;

    private void Start()
    {
        // The path uses a backslash separator joined by hand, not Path.Combine.
        path = Application.persistentDataPath + "\\";

        // The read order is name, type, password, email, secondaryEmail, admin. Lines missing from
        // the file come back as null.
        StreamReader currentAccount = File.OpenText(path + "Local\\CurrentAccount");

        name = currentAccount.ReadLine();
        type = currentAccount.ReadLine();
        // Type "1", "2" or "3" sets artista, local or publico to "1". Any other value leaves all
        // three flags at their current values.
        if(type == "1")
        {
            artista = "1";
        }
        if (type == "2")
        {
            local = "1";
        }
        if (type == "3")
        {
            publico = "1";
        }
        password = currentAccount.ReadLine();
        email = currentAccount.ReadLine();
        secondaryEmail = currentAccount.ReadLine();
        admin = currentAccount.ReadLine();

        currentAccount.Close();

        // Disabling in Start keeps Update from running until something enables the component
        // again.
        enabled = false;
    }
    private void Update()
    {
        // CreateText overwrites an existing file with the same name. The line order written here
        // differs from the order read in Start.
        StreamWriter accountFile = File.CreateText(path + "Accounts\\" + name + ".registration");
        accountFile.WriteLine(admin);
        accountFile.WriteLine(name);
        accountFile.WriteLine(password);
        accountFile.WriteLine(email);
        accountFile.WriteLine(secondaryEmail);
        accountFile.WriteLine(artista);
        accountFile.WriteLine(local);
        accountFile.WriteLine(publico);
        accountFile.Close();

        enabled = false;
    }

}
