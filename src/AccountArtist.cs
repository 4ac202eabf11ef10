/*
 * Each frame while the artist toggle is on, it fetches NextScreen from the script transform, sets
 * artistaFirst and clears localFirst and publico.
 */
using UnityEngine;

public class AccountArtist : MonoBehaviour
{
    public UnityEngine.UI.Toggle artist;
    public Transform script;

    private void Update()
    {
        if (artist.isOn)
        {
            
            NextScreen bufferScript = script.gameObject.GetComponent<NextScreen>();

            bufferScript.artistaFirst = true;
            bufferScript.localFirst = false;
            bufferScript.publico = false;
        }
    }
}
