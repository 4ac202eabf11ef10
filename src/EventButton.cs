/*
 * Opens an event when ViewEvent is called: the editor if the logged-in id owns it and edit is set,
 * and the ViewEventID viewer otherwise.
 */
using UnityEngine;

public class EventButton : MonoBehaviour
{
	public Transform eventEditor;
	public Transform eventViewer;
	public CreateEvent creator;
	public TypeSelector creatorTypeSelector;
	public bool edit;
	public int eventOwnerID;
	public int ownID;
	public string eventID;
	private string path;
	public GameObject temp;

	void Start ()
	{
		temp = GameObject.Find ("Temp");
	}

	public void ViewEvent ()
	{
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
		ownID = int.Parse (data.id);
		if (ownID == eventOwnerID && edit) {
			eventEditor.gameObject.SetActive (true);
			// Must be set before GetInfo, which loads nothing unless edit is true.
			creator.edit = true;
			creator.eventToEditID = eventID;
			creator.ReadyToEdit ();
			creator.GetInfo ();
		} else {
			ViewEventID reader = eventViewer.gameObject.GetComponent<ViewEventID> ();
			eventViewer.gameObject.SetActive (true);
			reader.ID = eventID;
			reader.SetID ();	
		}
	}
}
