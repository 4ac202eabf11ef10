/*
 * Builds an events query from optional filters, sends it, and stores the returned keys in
 * TempStoreData.eventsToSearch as a ';'-terminated list. The Update* methods turn filter controls
 * into condition strings, where empty means no filter. Query adds WHERE before the first condition
 * and AND before each later one. Results also fill a Calendar if one is set, and when searchEvents
 * is true the camera component is enabled. Start runs the query when runOnStart is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class ListEvents : MonoBehaviour
{
	public GameObject temp;
	public TimedObjectDestruction camera;
	public bool ownEvents;
	public bool othersEvents;
	public bool searchEvents;
	public InputField day;
	public InputField month;
	public InputField year;
	public Dropdown tipoPerfil;
	public Dropdown estiloPerfil;
	public Dropdown localidad;
	public InputField honorario;
	public string[] events;
	public string query;
	public string key;
	public string table;
	public string id;
	public bool runOnStart;
	public Calendar calendar;

	[HideInInspector]
	public string conditionDate = string.Empty;
	[HideInInspector]
	public string conditionTipoCuenta = string.Empty;
	[HideInInspector]
	public string conditionTipoPerfil = string.Empty;
	[HideInInspector]
	public string conditionEstilo = string.Empty;
	[HideInInspector]
	public string conditionLocalidad = string.Empty;
	[HideInInspector]
	public string conditionHonorario = string.Empty;
	/// <summary>
	/// True until a WHERE has been written into the query.
	/// </summary>
	private bool first = true;

	// Use this for initialization
	void Start ()
	{
		temp = GameObject.Find ("Temp");
		if (runOnStart) {
			StartQuerry ();
		}
	}

	public void UpdateDate ()
	{
		int yearValue, monthValue, dayValue;
		// All three fields must be plain unsigned digits, since NumberStyles.None allows no sign
		// or spaces. The raw text is used, so "2030","5","9" gives "2030-5-9".
		if (year.text.Length != 0 && month.text.Length != 0 && day.text.Length != 0
			&& int.TryParse (year.text, NumberStyles.None, CultureInfo.InvariantCulture, out yearValue)
			&& int.TryParse (month.text, NumberStyles.None, CultureInfo.InvariantCulture, out monthValue)
			&& int.TryParse (day.text, NumberStyles.None, CultureInfo.InvariantCulture, out dayValue)) {
			conditionDate = year.text + "-" + month.text + "-" + day.text;
		} else {
			conditionDate = string.Empty;
		}
	}

	public void UpdateTipoPerfil ()
	{
		// Option 0 means no filter.
		if (tipoPerfil.value > 0) {
			conditionTipoPerfil = tipoPerfil.value.ToString ();
		} else {
			conditionTipoPerfil = string.Empty;
		}
	}

	public void UpdateEstiloPerfil ()
	{
		if (estiloPerfil.value > 0) {
			conditionEstilo = estiloPerfil.value.ToString ();
		} else {
			conditionEstilo = string.Empty;
		}
	}

	public void UpdateLocalidad ()
	{
		if (localidad.value > 0) {
			conditionLocalidad = localidad.value.ToString ();
		} else {
			conditionLocalidad = string.Empty;
		}
	}

	public void UpdateHonorario ()
	{
		// Copied as is; Query only adds it when it parses as a float.
		conditionHonorario = honorario.text;
	}

	public void StartQuerry ()
	{
		StartCoroutine ("Query");
	}

	IEnumerator Query ()
	{
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();

		query = "SELECT " + key + ", date FROM " + table;
		first = true;
		// ownEvents filters by the logged-in id, and othersEvents by idToSearchProfile.
		if (ownEvents) {
			id = data.id;
			query += " WHERE id_user = " + id;
			first = false;
		}
		if (othersEvents) {
			id = data.idToSearchProfile;
			query += " WHERE id_user = " + id;
			first = false;
		}
		if (conditionDate.Length != 0) {
			if (!first) {
				query += " AND ";
			} else {
				query += " WHERE ";
				first = false;
			}
			// %22 is a URL-encoded double quote, so the date goes into the query quoted.
			query += "date = %22" + conditionDate + "%22";
		}
		if (conditionTipoPerfil.Length != 0) {
			if (!first) {
				query += " AND ";
			} else {
				query += " WHERE ";
				first = false;
			}
			query += "artist_type = " + conditionTipoPerfil;
		}
		if (conditionEstilo.Length != 0) {
			if (!first) {
				query += " AND ";
			} else {
				query += " WHERE ";
				first = false;
			}
			query += "artist_style = " + conditionEstilo;
		}
		if (conditionLocalidad.Length != 0) {
			if (!first) {
				query += " AND ";
			} else {
				query += " WHERE ";
				first = false;
			}
			query += "address = " + conditionLocalidad;
		}
		float honorarioValue;
		if (conditionHonorario.Length != 0 && float.TryParse (conditionHonorario, NumberStyles.Float, CultureInfo.InvariantCulture, out honorarioValue)) {
			if (!first) {
				query += " AND ";
			} else {
				query += " WHERE ";
				first = false;
			}
			query += "price <= " + conditionHonorario;
		}
		// Past events are dropped except when listing the user's own events. Example with own id 5
		// and artist type 2: "SELECT key, date FROM table WHERE id_user = 5 AND artist_type = 2
		// ORDER BY date ASC".
		if (!ownEvents) {
			query += " HAVING date >= CURDATE()";
		}

		query += " ORDER BY date ASC";

		print ("QUERY: " + query);

		WWW eventsData = new WWW ("http://www.eventsapp.example/eventsearch.php?query_db=" + query.Replace (" ", "%20"));
		yield return eventsData;
		string eventsDataString = eventsData.text;
		print (eventsDataString);
		events = eventsDataString.Split (new char[] {
			';'
		});

		// Both values are cleared before the list is rebuilt, so pagination restarts.
		data.eventsToSearch = string.Empty;
		data.page = string.Empty;

		for (int i = 0; i < events.Length; i++) {
			if (events [i].Length > 1) {
				// Each record longer than one character adds "value;", e.g. "3;8;".
				data.eventsToSearch += GetDataValue (events [i], key + ":");
			}
		}

		if (calendar != null) {
			// Skips the last split entry. calendar.IDs must have room for every result, and each
			// ID keeps a trailing space.
			for (int i = 0; i < events.Length - 1; i++) {
				calendar.IDs [i] = GetDataValue (events [i], key + ":").Replace (';', ' ');
			}
			calendar.GetEventID ();
		}

		if (searchEvents) {
			camera.enabled = true;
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

	public void SearchEvents ()
	{
		// Takes effect when the next Query completes.
		searchEvents = true;
	}
}
