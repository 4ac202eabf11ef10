/*
 * Each frame it maps whichever of three toggles is on to exactly one of NextScreen's three flags.
 */
using UnityEngine;

public class AccountTypeToggle : MonoBehaviour
{

    public UnityEngine.UI.Toggle artista;
    public UnityEngine.UI.Toggle local;
    public UnityEngine.UI.Toggle publico;
    public NextScreen nextScreen;

	void Update () {
		// Checks run in order, so if several toggles are on, the last wins; with local and publico
		// both on, only publico stays true. With none on, the flags are left as they were.
		if(artista.isOn)
        {
            nextScreen.artistaFirst = true;
            nextScreen.localFirst = false;
            nextScreen.publico = false;
        }
        if (local.isOn)
        {
            nextScreen.artistaFirst = false;
            nextScreen.localFirst = true;
            nextScreen.publico = false;
        }
        if (publico.isOn)
        {
            nextScreen.artistaFirst = false;
            nextScreen.localFirst = false;
            nextScreen.publico = true;
        }
    }
}
