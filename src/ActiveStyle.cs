/*
 * On a physics step it hands this object's Dropdown to UpdateDB, or its ReadEvent to ViewEventID,
 * then stops itself.
 */
using UnityEngine;

public class ActiveStyle : MonoBehaviour
{
    public UpdateDB sistemaDeEventos;
    public ViewEventID storageID;
	void Start ()
    {
		
	}

    private void FixedUpdate()
    {
        if(sistemaDeEventos != null)
        {
            UnityEngine.UI.Dropdown drop = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
            sistemaDeEventos.estiloProfile = drop;
            this.enabled = false;
        }
        // Disabling above does not end the current call, so when both targets are assigned both
        // branches run in the same step.
        if(storageID != null)
        {
            // activeStyle must be assigned before StartStyle runs, so StartStyle sees this
            // ReadEvent.
            storageID.activeStyle = this.gameObject.GetComponent<ReadEvent>();
            storageID.StartStyle();
            this.enabled = false;
        }
    }    
}
