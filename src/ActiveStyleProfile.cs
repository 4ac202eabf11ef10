/*
 * On the first physics step it gives UpdateDB this object's Dropdown as estiloProfile, then
 * disables itself so the assignment happens once.
 */
using UnityEngine;

public class ActiveStyleProfile : MonoBehaviour
{
    public UpdateDB sistemaDeEventos;

    void Start ()
    {
		
	}

    private void FixedUpdate()
    {
        UnityEngine.UI.Dropdown drop = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
        sistemaDeEventos.estiloProfile = drop;
        this.enabled = false;
    }
}
