/*
 * Shows a profile's like count and lets the current user toggle a like on it. Start takes the own
 * ID from TempStoreData and the target ID, which is the searched profile, or the own one when
 * ownInfoLikes is set. The own account is downloaded to see whether the target appears in its
 * comma-separated likes_own list, and then the target is downloaded to show its likes and enable
 * the button and the stars component. GiveLike changes the target's count by one and uploads it.
 * Then likes_own is downloaded again, gets the target ID appended or removed, and is uploaded, and
 * the upload callback reloads everything.
 */
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;

public class LikesDB : MonoBehaviour {

	public StarsDB stars;

	public InputField likeField;

	public Button likeButton;

	public int searchID;

	public int ownID;

	public string[] ownLikes;

	public bool ownInfoLikes;

	private string path;

	private string _ownLikes;

	private int likes;

	bool downloaded;

	bool like;

	public GameObject temp;

	/// <summary>
	/// One buffer holds whichever account was downloaded last, so the steps must stay sequential:
	/// GiveLike uploads it expecting the target's row.
	/// </summary>
	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start () 
	{
		temp = GameObject.Find("Temp");
		TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();
		ownID = int.Parse(tempStoreData.id);
		if(!ownInfoLikes)
		{
			searchID = int.Parse(tempStoreData.idToSearchProfile);
		}
		else
		{
			searchID = ownID;
		}
		likeButton.interactable = false;
		GetInfoOwn();
	}

	private void OwnInfoUploaded(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			return;
		}
		
		GetInfoOwn();
	}

	public void GetInfoOwn()
	{
		AS_MySQLFieldMethods.TryToDownload(accountInfo, ownID, OwnAccountInfoDownloaded);
	}

	private void GetInfoSearch()
	{
		AS_MySQLFieldMethods.TryToDownload(accountInfo, searchID, SearchAccountInfoDownloaded);
	}
		
	private void OwnAccountInfoDownloaded(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			Debug.Log("PUTADA BRUTAL!!!!!!!!!!!");
			return;
		}
		_ownLikes = AS_MySQLFieldMethods.GetFieldValue(accountInfo,"likes_own");
		// A list such as "12,7," splits into "12", "7" and "", and the empty entry never equals an
		// ID; the match is exact, so 15 does not match 115.
		ownLikes = _ownLikes.Split(',');
		foreach(string s in ownLikes)
		{
			if(s == searchID.ToString())
			{
				like = true;
				break;
			}
		}
		GetInfoSearch();
	}

	private void SearchAccountInfoDownloaded(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			downloaded = false;
			return;
		}
		downloaded = true;
		likes = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo,"likes"));
		likeField.text = likes.ToString();
		likeButton.interactable = true;
		stars.enabled = true;
		stars.GetInfoOwn();
	}

	public void GiveLike()
	{
		// The button stays off until the chain reaches SearchAccountInfoDownloaded again; if any
		// step fails, it remains off.
		likeButton.interactable = false;
		if(downloaded)
		{
			if(!like)
			{
				// The new count comes from the value downloaded earlier, e.g. 7 becomes 8, and the
				// whole target row is uploaded with it.
				likes = likes + 1;
				like = true;
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "likes", likes.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, UpdateSearchLikes);
			}
			else	
			{
				likes = likes - 1;
				like = false;
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "likes", likes.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, UpdateSearchLikes);
			}
		}
	}

	private void UpdateSearchLikes(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			return;
		}
		if(like)
		{
			AS_MySQLFieldMethods.TryToDownload(accountInfo, ownID, RefreshLikeYes);
		}
		else
		{
			AS_MySQLFieldMethods.TryToDownload(accountInfo, ownID, RefreshLikeNo);
		}
	}

	private void RefreshLikeYes(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			return;
		}
		// Appending keeps the "id," format, so "12," becomes "12,7," for target 7.
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "likes_own", AS_MySQLFieldMethods.GetFieldValue(accountInfo,"likes_own") + searchID.ToString() + ",");
		AS_MySQLFieldMethods.TryToUpload(accountInfo, ownID, OwnInfoUploaded);
	}

	private void RefreshLikeNo(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			return;
		}
		// Se quita la entrada entera, no el final de otro ID (15 en 115)
		AS_MySQLFieldMethods.SetFieldValue(accountInfo, "likes_own", ("," + AS_MySQLFieldMethods.GetFieldValue(accountInfo,"likes_own")).Replace("," + searchID.ToString() + ",", ",").Substring(1));
		// OwnInfoUploaded restarts from GetInfoOwn, which re-reads likes_own and then the target's
		// count.
		AS_MySQLFieldMethods.TryToUpload(accountInfo, ownID, OwnInfoUploaded);
	}
}
