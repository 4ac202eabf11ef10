/*
 * Copies TempStoreData's values into InputFields on every physics step. The copy only goes one
 * way, so edits made in the fields are overwritten at the next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class tempScreen : MonoBehaviour
{
	public InputField id;
	public InputField currentAccountType;
	public InputField currentAccountPassword;
	public InputField idToSearchProfile;
	public InputField profilesToSearch;
	public InputField eventsToSearch;
	public InputField page;

	public TempStoreData data;

	// Use this for initialization
	void Start ()
	{
	}

	void FixedUpdate ()
	{
		id.text = data.id;
		currentAccountType.text = data.currentAccountType;
		currentAccountPassword.text = data.currentAccountPassword;
		idToSearchProfile.text = data.idToSearchProfile;
		profilesToSearch.text = data.profilesToSearch;
		eventsToSearch.text = data.eventsToSearch;
		page.text = data.page;
	}
}
