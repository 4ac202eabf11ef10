using UnityEngine;

public class AccountType : MonoBehaviour {
    public NextScreenModifer nextScreenModifer;
    public GameObject temp;
    public GameObject message;

    private string path;

    /// <summary>
    /// Reads the account type saved earlier and picks the screen flow. GameObject.Find returns null
    /// when "Temp" or "PerfilPublicoMessage" is missing or inactive, and the GetComponent call
    /// after it then throws.
    /// </summary>
    private void Start ()
    {
        // Se busca el game object temporal, para saber que tipo de usuario es el que se creo.
        this.temp = GameObject.Find("Temp");
        TempStoreData bufferStore = this.temp.gameObject.GetComponent<TempStoreData>();

        this.message = GameObject.Find("PerfilPublicoMessage");
        PublicProfile bufferPublicProfile = this.message.gameObject.GetComponent<PublicProfile>();

        // int.Parse throws on empty or non-numeric text. A number other than 1, 2 or 3 leaves
        // every flag unchanged.
        int typeAccount = int.Parse(bufferStore.currentAccountType);
        // Si el usuario es artista
        if (typeAccount == 1)
        {
            bufferPublicProfile.publicProfile = false;
            nextScreenModifer.artista = true;
            Debug.Log("Account type: Artist");
        }
        // Si el usuario es locales
        if (typeAccount == 2)
        {
            bufferPublicProfile.publicProfile = false;
            nextScreenModifer.local = true;
            Debug.Log("Account type: Venue");
        }
        // Si el usuario es espectador
        if (typeAccount == 3)
        {
            Debug.Log("Account type: Spectator");
            bufferPublicProfile.publicProfile = true;
        }
        this.enabled = false;
    }


}
