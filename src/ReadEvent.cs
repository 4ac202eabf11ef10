/*
 * Fetches one column of one row for a given id from the events search endpoint and writes the
 * value into whichever UI controls or components are assigned. StartQuery takes the id, optionally
 * from primaryID, and starts the Query coroutine. The coroutine builds a SELECT, waits for the WWW
 * download, then extracts the value for key from the key:value|key:value; reply with GetDataValue.
 * After filling its targets it starts chain, so readers can run one after another.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReadEvent : MonoBehaviour {

	public string idToRead;
	public string query;
	public string key;
	public string table = "events";
	public bool year;
	public bool month;
	public bool day;
	public bool calendar;

	public InputField stringToModify;
	public Dropdown dropdownToModify;
	public Toggle toggleToModify;
	public GetFieldDB profileReader;
	public EventButton button;
	public bool style;
	public ReadEvent primaryID;
	public ReadEvent chain;

	public string eventDataString;
	WWW eventData;
	
	// Use this for initialization
	void Start () {
		// Only style readers query on their own at start; the others wait for StartQuery.
		if (style) StartQuery();
	}
public void StartQuery()
	{
		if (primaryID != null) idToRead = primaryID.idToRead;
		StartCoroutine("Query");
	}
	IEnumerator Query()
	{
		// Solo se aceptan identificadores numéricos en la consulta
		long numericID;
		// A non-numeric id ends the coroutine before any request, and chain is not started.
		if (!long.TryParse(idToRead, out numericID)) yield break;

		query = "SELECT " + key + " FROM " + table  + " WHERE id = " + numericID;

		eventData = new WWW("http://www.events-app.example/eventsearch.php?query_db=" + query.Replace(" ", "%20"));
		
		// Suspends until the download finishes; the text is read only afterwards.
		yield return eventData;
		
		eventDataString = eventData.text;
		
		// encontrado o no, devuelve una string codificada tal que: 
		// entradaDePerfil1:dataDeEntrada1|entradaDePerfil2:dataDeEntrada2;
		
		
		// Se extraen los arrays segun la lalve predeterminada
		// En el caso de que sea cadena de caracteres
		if (stringToModify != null)
		{
			// SI NO ES FECHA
			if (!year && !month && !day)
			{
				stringToModify.text = GetDataValue(eventDataString, key + ":");
				print("string: " + GetDataValue(eventDataString, key + ":"));
			}
			
			// -------------------FECHA-------------------
			if (year)
			{
				string dateString = GetDataValue(eventDataString, key + ":");
				// Assumes a YYYY-MM-DD value: characters 0-3 are the year, 5-6 the month and 8-9
				// the day.
				dateString = dateString.Substring(0, 4);
				stringToModify.text = dateString;
			}
			if (month)
			{
				string dateString = GetDataValue(eventDataString, key + ":");
				dateString = dateString.Substring(5, 2);
				stringToModify.text = dateString;
			}
			if (day)
			{
				string dateString = GetDataValue(eventDataString, key + ":");
				dateString = dateString.Substring(8, 2);
				stringToModify.text = dateString;
			}
		}
		
		// En el caso de que sea entero
		if (dropdownToModify != null)
		{
			dropdownToModify.value = int.Parse(GetDataValue(eventDataString, key + ":"));
			print("dropdown: " + GetDataValue(eventDataString, key + ":"));
		}
		if (toggleToModify != null)
		{
			if (GetDataValue(eventDataString, key + ":") == "1") toggleToModify.isOn = true;
			else toggleToModify.isOn = false;
		}

		if (button != null)
		{
			button.eventID = idToRead;
			button.eventOwnerID = int.Parse(GetDataValue(eventDataString, key + ":"));
		}
		
		if (profileReader != null)
		{
			profileReader.currentID = GetDataValue(eventDataString, key + ":");
			profileReader.TryGetInfo();
			print("Event owner's ID: " + GetDataValue(eventDataString, key + ":"));
		}
		
		if (calendar)
		{
			eventDataString = GetDataValue(eventDataString, key + ":");
		}

		if (chain != null) chain.StartQuery();
	}
	
	private string GetDataValue(string data, string index)
	{
		// Takes everything after the first occurrence of index and cuts at the first | or ;, so
		// "a:1|id:7;" with "id:" gives "7".
		string value = data.Substring(data.IndexOf(index)+index.Length);
		if (value.Contains("|"))
		{
			value = value.Remove(value.IndexOf("|"));
		}
		if (value.Contains(";"))
		{
			value = value.Remove(value.IndexOf(";"));
		}
		return value;
	}
}
