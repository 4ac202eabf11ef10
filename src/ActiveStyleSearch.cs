/*
 * Unlike the one-shot style components, it keeps running and reassigns this Dropdown to whichever
 * of search or events is set on every physics step.
 */
using UnityEngine;

public class ActiveStyleSearch : MonoBehaviour
{
    public SearchProfilesDB search;
    public ListEvents events;

	void Start ()
    {
		
	}

    private void FixedUpdate()
    {
        UnityEngine.UI.Dropdown drop = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
        if(search != null)
        {
            search.estiloPerfil = drop;
        }
        if (events != null)
        {
            events.estiloPerfil = drop;
        }
        
    }
}
