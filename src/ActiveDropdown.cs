/*
 * While this object is active, each frame it makes campo check this object's Dropdown and copies
 * the other flag across.
 */
using UnityEngine;

public class ActiveDropdown : MonoBehaviour
{

    public CampoObligatorioCheck campo;
    public bool other;

	void Start ()
    {
		
	}
	
	void Update ()
    {

        if(this.gameObject.activeSelf)
        {
            campo.dropdownToCheck = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();

            if (other)
            {
                campo.other = true;
                campo.activated = true;
            }
            else
            {
                // Only other is cleared here; activated keeps any true value set earlier by an
                // instance with other on.
                campo.other = false;
            }
        }
        
    }
}
