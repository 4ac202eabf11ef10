/*
 * Runs one event form in create or edit mode. ReadyToCreate clears the inputs and resets the
 * readers, and ReadyToEdit swaps which control sets are visible. GetInfo and GetInfoStyle point
 * the ReadEvent readers at eventToEditID to load an existing event. StartCreation, StartEditing
 * and StartDeleting each start a coroutine that sends one web request. On success it shows a
 * confirmation object, and CloseEditor runs one second later to refresh the ListEvents list if
 * set, or else to enable the camera component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CreateEvent : MonoBehaviour
{
	/// <summary>
	/// GetInfo and GetInfoStyle do nothing unless this is true; EventButton.ViewEvent sets it
	/// before calling GetInfo.
	/// </summary>
	public bool edit;
	[HideInInspector]
	public string query;
	public string eventToEditID;
	public ListEvents refresh;
	public InputField name;
	public InputField text;
	public Dropdown artistType;
	public Dropdown artistStyle;
	public Dropdown address;
	public Dropdown currency;
	public InputField price;
	public InputField day;
	public InputField month;
	public InputField year;
	public Dropdown[] artistStyles;
	public Transform[] objectReader;
	public Transform[] styleReader;
	public Transform[] creationSet;
	public Transform[] editSet;
	public Transform eventEdit;
	public Transform eventoGuardado;
	public Transform eventoEliminado;
	public TimedObjectDestruction camera;
	private int id_user;
	private WWW eventCreate;
	private string eventConfirm;
	[HideInInspector]
	public GameObject temp;

	void Start ()
	{
		temp = GameObject.Find ("Temp");
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
		// int.Parse throws if the stored id is not numeric.
		id_user = int.Parse (data.id);
	}

	public void ReadyToCreate ()
	{
		edit = false;
		name.text = string.Empty;
		text.text = string.Empty;
		// Dropdowns go back to their first option, index 0.
		artistType.value = 0;
		for (int i = 0; i < artistStyles.Length; i++) {
			artistStyles [i].value = 0;
		}
		address.value = 0;
		currency.value = 0;
		price.text = string.Empty;
		day.text = string.Empty;
		month.text = string.Empty;
		year.text = string.Empty;
		for (int i=0, l = creationSet.Length; i < l; i++) {
			creationSet [i].gameObject.SetActive (true);
		}
		for (int i=0, l = editSet.Length; i < l; i++) {
			editSet [i].gameObject.SetActive (false);
		}
		for (int i = 0; i < objectReader.Length; i++) {
			ReadEvent reader = objectReader [i].gameObject.GetComponent<ReadEvent> ();
			// Readers are set to id "0" in place of any event id left from an earlier edit.
			reader.idToRead = "0";
		}
		for (int i = 0; i < styleReader.Length; i++) {
			ReadEvent reader = styleReader [i].gameObject.GetComponent<ReadEvent> ();
			reader.idToRead = "0";
		}
	}

	public void ReadyToEdit ()
	{
		for (int i=0, l = creationSet.Length; i < l; i++) {
			creationSet [i].gameObject.SetActive (false);
		}
		for (int i=0, l = editSet.Length; i < l; i++) {
			editSet [i].gameObject.SetActive (true);
		}
	}

	public void GetInfo ()
	{
		if (edit) {
			for (int i = 0; i < objectReader.Length; i++) {
				ReadEvent reader = objectReader [i].gameObject.GetComponent<ReadEvent> ();
				reader.idToRead = eventToEditID;
				reader.StartQuery ();
			}
		}
	}

	public void GetInfoStyle ()
	{
		if (edit) {
			for (int i = 0; i < styleReader.Length; i++) {
				// Only active style readers are queried.
				if (styleReader [i].gameObject.activeSelf) {
					ReadEvent reader = styleReader [i].gameObject.GetComponent<ReadEvent> ();
					reader.idToRead = eventToEditID;
					reader.StartQuery ();
				}
			}
		}
	}

	public void StartCreation ()
	{
		// The coroutine is started by its name, so renaming Query breaks this call.
		StartCoroutine ("Query");
	}

	IEnumerator Query ()
	{
		// Text inputs go through EscapeSql, while dropdowns are stored as their option index. The
		// date is built year-month-day, e.g. 2030, 05, 09 give '2030-05-09'. id is NULL in the
		// statement.
		query = "INSERT INTO `telterio_accounts`.`events` (`id`, `id_user`, `name`, `text`, `address`, `artist_type`, `artist_style`, `price`, `date`, `currency`) VALUES (NULL, '"
		+ id_user.ToString () + "', '" + EscapeSql (name.text) + "', '" + EscapeSql (text.text) + "', '" + address.value + "', '" + artistType.value.ToString () + "', '" + artistStyle.value.ToString () + "', '" +
		EscapeSql (price.text) + "', '" + EscapeSql (year.text) + "-" + EscapeSql (month.text) + "-" + EscapeSql (day.text) + "', '" + currency.value + "');";
		eventCreate = new WWW ("http://www.eventsapp.example/eventcreate.php?query_db=" + WWW.EscapeURL (query));
		yield return eventCreate;
		if (!string.IsNullOrEmpty (eventCreate.error)) {
			Debug.Log (eventCreate.error);
		} else if (eventCreate.isDone) {
			eventoGuardado.gameObject.SetActive (true);
			// Invoke finds CloseEditor by name after one second, so renaming the method breaks it.
			Invoke ("CloseEditor", 1f);
		}
	}

	string EscapeSql (string value)
	{
		if (value == null) {
			return value;
		}
		// Backslashes are doubled, then single quotes; e.g. O'Neil\ becomes O''Neil\\. A null
		// value is returned unchanged.
		return value.Replace ("\\", "\\\\").Replace ("'", "''");
	}

	public void StartEditing ()
	{
		StartCoroutine ("Editing");
	}

	IEnumerator Editing ()
	{
		// eventToEditID and the dropdown indexes are appended without encoding, and the date is
		// wrapped in single quotes.
		string url = "http://www.eventsapp.example/eventedit.php?id=" + eventToEditID + "&date='" + WWW.EscapeURL (year.text) + "-" + WWW.EscapeURL (month.text) + "-" + WWW.EscapeURL (day.text) + "'&name=" + WWW.EscapeURL (name.text) + "&text=" + WWW.EscapeURL (text.text) + "&address=" + address.value + "&artist_type=" + artistType.value + "&artist_style=" + artistStyle.value + "&price=" + WWW.EscapeURL (price.text) + "&currency=" + currency.value;
		print (url);
		// Replaces any raw spaces and newlines still left in the URL.
		WWW eventEdit = new WWW (url.Replace (" ", "%20").Replace ("\n", "%0A"));
		yield return eventEdit;
		if (!string.IsNullOrEmpty (eventEdit.error)) {
			Debug.Log (eventEdit.error);
		} else if (eventEdit.isDone) {
			eventoGuardado.gameObject.SetActive (true);
			Invoke ("CloseEditor", 1f);
		}
	}

	public void StartDeleting ()
	{
		StartCoroutine ("Deleting");
	}

	IEnumerator Deleting ()
	{
		// The id is sent as is, apart from spaces.
		string url = "http://www.eventsapp.example/eventdelete.php?id=" + eventToEditID;
		WWW eventDelete = new WWW (url.Replace (" ", "%20"));
		yield return eventDelete;
		if (!string.IsNullOrEmpty (eventDelete.error)) {
			Debug.Log (eventDelete.error);
		} else if (eventDelete.isDone) {
			eventoEliminado.gameObject.SetActive (true);
			Invoke ("CloseEditor", 1f);
		}
	}

	void CloseEditor ()
	{
		// Without a ListEvents reference, the camera component is enabled instead.
		if (refresh != null) {
			refresh.StartQuerry ();
		} else {
			camera.enabled = true;
		}
	}
}
