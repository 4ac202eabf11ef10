/*
 * Posts Query as the form field query_db to URL when the component starts, and enables the search
 * component only if the request returns with no error.
 */
using UnityEngine;
using System.Collections;

public class QueryDB : MonoBehaviour {

	public SearchProfilesDB search;

	public string URL;
	public string Query;

	void Start () 
	{
		StartCoroutine("Post");
	}

	private IEnumerator Post() 
	{
		print("empezamos");
		WWWForm form = new WWWForm();

		form.AddField("query_db", Query);

		WWW update = new WWW(URL, form);
		  
		yield return update;
		  
		if (update.error == null) 
		{
			search.enabled = true;
		} 
		else 
		{
			print("Error: " + update.error);
		}
	}
}
