/*
 * Loads the current account's "likes_own" field, queries upcoming events posted by those liked
 * users, and shows the results a page at a time in a fixed set of event slots. Start calls
 * GetLikes, and its download callback DataDownloaded starts the QueryEventID coroutine. That
 * coroutine splits the server reply into event IDs and calls FillPage. The page number is shared
 * through the TempStoreData component on the "Temp" object: PageUp and PageDown write it, and
 * FillPage reads it the next time it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BlogEvents : MonoBehaviour
{
	public ScrollRect scroll;
	/// <summary>
	/// Overwritten in GetLikes by the scene object named "Temp", whose TempStoreData holds the
	/// logged-in id and the current page.
	/// </summary>
	public GameObject temp;
	public Transform foundNothing;
	[HideInInspector]
	public string query;
	[HideInInspector]
	public string ownID;
	[HideInInspector]
	public string[] userID;
	[HideInInspector]
	public string[] eventID;
	/// <summary>
	/// Event slots; their count is the page size.
	/// </summary>
	public Transform[] events;
	public Text paginasText;
	public int page;
	/// <summary>
	/// iterator1 indexes eventID, and iterator3 is the next free slot in events; PageUp and
	/// PageDown reset iterator3.
	/// </summary>
	public int iterator1;
	public int iterator3;
	public Transform paginas;
	public Transform pageUp;
	public Transform pageDown;
	private AS_AccountInfo accountInfo = new AS_AccountInfo();

	void Start ()
	{
		GetLikes ();
	}

	public void GetEventsID ()
	{
		StartCoroutine ("QueryEventID");
	}

	public void GetLikes ()
	{
		temp = GameObject.Find ("Temp");
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
		ownID = data.id;
		// int.Parse throws if the stored id is not numeric.
		AS_MySQLFieldMethods.TryToDownload (accountInfo, int.Parse (ownID), DataDownloaded);
	}

	void DataDownloaded (string message)
	{
		// The check ignores case, and GetEventsID runs whether or not parsing happened.
		if (message.ToLower ().Contains ("error")) {
		} else {
			userID = AS_MySQLFieldMethods.GetFieldValue (accountInfo, "likes_own").Split (new char[] {
				','
			});
		}
		GetEventsID ();
	}

	IEnumerator QueryEventID ()
	{
		query = string.Empty;

		query = "SELECT id, date FROM events ";

		// With one entry or fewer, no request is sent and the check below uses whatever eventID
		// already holds.
		if (userID.Length > 1) {
			query = query + "WHERE ";
			// Solo se aceptan identificadores numéricos en la consulta
			long likedID;
			for (int i = 0; i < userID.Length; i++) {
				// Empty entries, the user's own id and non-numeric entries are skipped; e.g. likes
				// "12,,34" with ownID "34" give "WHERE id_user = 12".
				if (userID [i].Length > 0 && userID [i] != ownID && long.TryParse (userID [i], out likedID)) {
					if (!query.EndsWith ("WHERE ")) {
						query = query + " or id_user = " + likedID;
					} else {
						query = query + "id_user = " + likedID;
					}
				}
			}

			query += " HAVING date >= CURDATE() ORDER BY date ASC";

			print ("QUERY: " + query);

			// Only spaces are percent-encoded before sending.
			WWW eventsData = new WWW ("http://www.eventsapp.example/eventsearch.php?query_db=" + query.Replace (" ", "%20"));
			yield return eventsData;
			string eventsDataString = eventsData.text;

			print (eventsDataString);

			// Clearing the stored page makes FillPage keep the component's own page value.
			temp.gameObject.GetComponent<TempStoreData> ().page = string.Empty;
			eventID = eventsDataString.Split (new char[] {
				';'
			});

			for (int i = 0; i < eventID.Length; i++) {
				if (eventID [i].Length > 1) {
					// A record "id:7|date:..." becomes "7;" from GetDataValue and then "7 " after
					// the replace, so IDs carry a trailing space.
					eventID [i] = GetDataValue (eventID [i], "id:").Replace (';', ' ');
				}
			}
		}

		if (eventID.Length > 1) {
			FillPage ();
		} else {
			foundNothing.gameObject.SetActive (true);
		}
	}

	public void PageUp ()
	{
		page++;
		iterator3 = 0;
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
		data.page = page.ToString ();
	}

	public void PageDown ()
	{
		page--;
		iterator3 = 0;
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
		data.page = page.ToString ();
	}

	public void FillPage ()
	{
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
		// A stored page string overrides the field and must parse as an int.
		if (data.page.Length > 0) {
			page = int.Parse (data.page);
		}
		// Shown 1-based: page 0 displays "1".
		paginasText.text = (page + 1).ToString ();
		if (page == 0) {
			pageDown.gameObject.SetActive (false);
		} else {
			pageDown.gameObject.SetActive (true);
		}
		for (int i = 0; i < events.Length; i++) {
			events [i].gameObject.SetActive (false);
		}
		scroll.verticalNormalizedPosition = 1;
		pageUp.gameObject.SetActive (false);
		// First index of this page, e.g. 5 slots on page 2 start at eventID[10].
		iterator1 = events.Length * page;
		while (iterator1 < eventID.Length) {
			// Empty entries use no slot.
			if (eventID [iterator1].Length > 0) {
				ReadEvent reader = events [iterator3].gameObject.GetComponent<ReadEvent> ();
				reader.idToRead = eventID [iterator1];
				events [iterator3].gameObject.SetActive (true);
				reader.StartQuery ();
				iterator3++;
				// When every slot is filled and another non-empty ID follows, page-up is shown and
				// the loop stops.
				if (iterator3 == events.Length && iterator1 + 1 < eventID.Length && eventID [iterator1 + 1].Length > 0) {
					iterator3 = 0;
					paginas.gameObject.SetActive (true);
					pageUp.gameObject.SetActive (true);
					break;
				}	
			}
			iterator1++;
		}
	}

	string GetDataValue (string data, string index)
	{
		// Returns the text after the first match of index, cut at the next '|', with ';' appended.
		string value = data.Substring (data.IndexOf (index) + index.Length);
		if (value.Contains ("|")) {
			value = value.Remove (value.IndexOf ("|"));
		}
		value = value + ";";
		return value;
	}
}
