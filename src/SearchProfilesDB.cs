/*
 * Builds a SELECT query from search filters set in the UI, sends it as a web request, and stores
 * the returned key values in a TempStoreData component. The Update methods copy UI state into
 * condition strings. StartQuerry runs the Querry coroutine, which joins each non-empty condition
 * with WHERE, then AND. When the response arrives, it splits the result on semicolons and enables
 * the camera component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SearchProfilesDB : MonoBehaviour
{
	public TimedObjectDestruction camera;
	public string[] accounts;
	public string query;
	public string key;
	public string table;

	public string conditionNombre;
	public string conditionTipoCuenta;
	public string conditionTipoPerfil;
	public string conditionEstilo;
	public string conditionLocalidad;
	public string conditionHonorario;

	public InputField nombre;
	public Dropdown tipoPerfil;
	public Dropdown estiloPerfil;
	public Dropdown localidad;
	public Dropdown honorario;

	public GameObject temp;

	string path;

	bool first = true;

	void Start()
	{
		temp = GameObject.Find ("Temp");
	}

	public void UpdateName()
	{
		conditionNombre = nombre.text;
	}

	/// <summary>
	/// Dropdown index 0 clears the condition, so the first option adds no filter; index 3 gives
	/// "tipo_perfil = 3".
	/// </summary>
	public void UpdateTipoPerfil()
	{
		if (tipoPerfil.value > 0)
			conditionTipoPerfil = tipoPerfil.value.ToString ();
		else
			conditionTipoPerfil = string.Empty;
	}

	public void UpdateEstiloPerfil()
	{
		if (estiloPerfil.value > 0)
			conditionEstilo = estiloPerfil.value.ToString ();
		else
			conditionEstilo = string.Empty;
	}

	public void UpdateLocalidad()
	{
		if (localidad.value > 0)
			conditionLocalidad = localidad.value.ToString ();
		else
			conditionLocalidad = string.Empty;
	}

	public void UpdateHonorario()
	{
		if (honorario.value > 0)
			conditionHonorario = honorario.value.ToString ();
		else
			conditionHonorario = string.Empty;
	}

	public void StartQuerry()
	{
		StartCoroutine ("Querry");
	}

	IEnumerator Querry () 
	{
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData> ();
	
		query = "SELECT " + key + " FROM " + table;
		// Reset so each search opens with WHERE rather than continuing an earlier clause with AND.
		first = true;

		if (conditionNombre.Length != 0)
		{
			if (!first)
				query += " AND ";
			else
				query += " WHERE ";

			// Backslashes and quotes are escaped, then URL-encoded, and the name is wrapped in
			// %22, a URL-encoded double quote.
			query += "nombre = %22" + WWW.EscapeURL (conditionNombre.Replace ("\\", "\\\\").Replace ("\"", "\\\"")) + "%22";
			first = false;
		}

		if (conditionTipoCuenta.Length != 0)
		{
			if (!first)
				query += " AND ";
			else
				query += " WHERE ";

			query += "tipo = " + conditionTipoCuenta;
			first = false;
		}

		if (conditionTipoPerfil.Length != 0)
		{
			if (!first)
				query += " AND ";
			else
				query += " WHERE ";

			query += "tipo_perfil = " + conditionTipoPerfil;
			first = false;
		}

		if (conditionEstilo.Length != 0)
		{
			if (!first)
				query += " AND ";
			else
				query += " WHERE ";

			query += "estilo = " + conditionEstilo;			
			first = false;
		}

		if (conditionLocalidad.Length != 0)
		{
			if (!first)
				query += " AND ";
			else
				query += " WHERE ";

			query += "localidad = " + conditionLocalidad;	
			first = false;
		}				

		if (conditionHonorario.Length != 0)
		{
			if (!first)
				query += " AND ";
			else
				query += " WHERE ";

			query += "honorario = " + conditionHonorario;	
			first = false;
		}

		query += " ORDER BY 5_star DESC";

		WWW accountsData = new WWW ("http://www.profiles-service.example/profiles.php?query_db=" + query.Replace(" ","%20"));

		yield return accountsData;
		string accountsDataString = accountsData.text;
		accounts = accountsDataString.Split(';');

		data.profilesToSearch = string.Empty;
		data.page = string.Empty;

		// Stops one short because text ending in ';' leaves an empty last element: "a;b;" splits
		// into three parts, and two are read.
		for (int i = 0; i < accounts.Length - 1; i++)
		{
			data.profilesToSearch += GetDataValue (accounts [i], key + ":");
			print (GetDataValue (accounts [i], key + ":"));
		}

		camera.enabled = true;
	}

	/// <summary>
	/// Returns the text after the label up to the next '|', with ';' appended, so profilesToSearch
	/// becomes a semicolon-separated list.
	/// </summary>
	string GetDataValue(string data, string index)
	{
		string value = data.Substring(data.IndexOf(index)+index.Length);
		if(value.Contains("|"))
		{
			value = value.Remove(value.IndexOf("|"));
		}

		value += ";";

		return value;
	}
}
