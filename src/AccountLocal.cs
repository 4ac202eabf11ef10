/*
 * Each frame while the local toggle is on, it fetches NextScreen from the script transform, sets
 * localFirst and clears artistaFirst and publico.
 */
using UnityEngine;

public class AccountLocal : MonoBehaviour
{
    public UnityEngine.UI.Toggle local;
    public Transform script;

    private void Update()
    {
        if (local.isOn)
        {

            NextScreen bufferScript = script.gameObject.GetComponent<NextScreen>();

            bufferScript.artistaFirst = false;
            bufferScript.localFirst = true;
            bufferScript.publico = false;
        }
    }
}
