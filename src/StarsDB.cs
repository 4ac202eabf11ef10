/*
 * Shows a profile's average star rating and records the viewer's own rating of it. Start picks the
 * rated account, either the viewer or the profile id in Temp. GetInfoOwn downloads the viewer's
 * account to find any earlier rating in its "star_own" list. GetInfoSearch then downloads the
 * rated account's five per-star counters, and ShowStars draws the rounded average. A GiveNStar
 * call moves one count between counters and uploads the rated account; StarGiven, RefreshStars and
 * OwnInfoUploaded then rewrite the viewer's list and restart the download chain. One accountInfo
 * object serves both accounts, so each step depends on which account was downloaded last.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StarsDB : MonoBehaviour
{
	public LikesDB likes;

	public Sprite fillStar;
	public Sprite emptyStar;
	public Color colorNormal, colorRate;
	public Image star1, star2, star3, star4, star5;
	public Button[] buttons;

	public int searchID;
	public int ownID;
	public string[] ownStarID;
	/// <summary>
	/// Weighted mean of the five counters, from 0 when there are no ratings up to 5; set in
	/// SearchAccountInfoDownloaded.
	/// </summary>
	public float starsOfID;

	/// <summary>
	/// When true, searchID is the viewer's own id rather than the profile id stored in Temp.
	/// </summary>
	public bool ownInfoStars;

	private string path;
	private string _ownStarID;

	/// <summary>
	/// The viewer's earlier rating of searchID as a digit string, or empty if none was found;
	/// RefreshStars uses it to find the entry to replace.
	/// </summary>
	public string oldStar;
	/// <summary>
	/// Rating chosen by the latest GiveNStar call; RefreshStars appends it to the viewer's list.
	/// </summary>
	public string newStar;

	private bool star;

	/// <summary>
	/// Per-star counters of the rated account; the Give methods change them locally and write them
	/// back, so they must match the last download.
	/// </summary>
	private int oneStarCount;
	private int twoStarCount;
	private int threeStarCount;
	private int fourStarCount;
	private int fiveStarCount;

	public GameObject temp;

	/// <summary>
	/// Holds whichever account was downloaded last: the rated one after GetInfoSearch, the viewer's
	/// after StarGiven.
	/// </summary>
	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start ()
	{
		temp = GameObject.Find("Temp");
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData>();
			
		ownID = int.Parse(data.id);
		// Empty means no earlier rating until the viewer's list shows otherwise.
		oldStar = string.Empty;

		if (!ownInfoStars) 
		{
			searchID = int.Parse(data.idToSearchProfile);
		}
		else
		{
			searchID = ownID;
		}

		GetInfoOwn();
	}

	void OwnInfoUploaded(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
		}
		else
		{
			// After the viewer's list is stored, the likes view and this view both reload;
			// GetInfoOwn re-reads oldStar and ends in ShowStars, which unlocks the buttons.
			likes.GetInfoOwn();
			GetInfoOwn();
		}
	}

	public void GetInfoOwn()
	{
		AS_MySQLFieldMethods.TryToDownload(accountInfo, ownID, OwnAccountInfoDownloaded);
	}

	void GetInfoSearch()
	{
		AS_MySQLFieldMethods.TryToDownload(accountInfo, searchID, SearchAccountInfoDownloaded);
	}

	void OwnAccountInfoDownloaded(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
			Debug.Log("PUTADA BRUTAL!!!!!!!!!!!");
		}
		else
		{
			// "star_own" is a comma-separated list of "_<id>:<rating>" entries, e.g.
			// "_7:3,_12:5,"; splitting it yields "_7:3", "_12:5" and a trailing empty string.
			_ownStarID = AS_MySQLFieldMethods.GetFieldValue(accountInfo, "star_own");

			ownStarID = _ownStarID.Split(',');

			foreach(string s in ownStarID)
			{
				string search = "_" + searchID + ":";

				if(s.Contains(search))
				{
					star = true;

					// Takes everything after the matched text, so searching "_12:" in "_12:5"
					// gives oldStar "5".
					oldStar = s.Substring((s.IndexOf(search)+search.Length));

					break;
				}
			}

			// The rated account is downloaded only after the viewer's list is read, so accountInfo
			// holds the rated account when the Give methods run.
			GetInfoSearch();
		}
	}

	void SearchAccountInfoDownloaded(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
			Debug.Log("PUTADA BRUTAL!!!!!!!!!!!");
		}
		else
		{
			//Llenamos campos
			oneStarCount = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "1_star"));
			twoStarCount = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "2_star"));
			threeStarCount = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "3_star"));
			fourStarCount = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "4_star"));
			fiveStarCount = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "5_star"));

			// With no ratings at all the division is skipped and the average is 0, so every star
			// shows empty.
			if(oneStarCount+twoStarCount+threeStarCount+fourStarCount+fiveStarCount != 0)
			{
				// Example: counts 1, 0, 0, 2, 1 give (1 + 8 + 5) / 4 = 3.5; the float cast keeps
				// the fraction.
				starsOfID =(float)( (oneStarCount*1) + (twoStarCount*2) + (threeStarCount*3) + (fourStarCount*4) + (fiveStarCount*5) )/(oneStarCount+twoStarCount+threeStarCount+fourStarCount+fiveStarCount);
			}
			else
			{
				starsOfID = 0;
			}

			ShowStars();
		}
	}

	/// <summary>
	/// Records a 1-star rating. It locks the buttons and tints the first star. With no earlier
	/// rating, only the 1-star counter rises. With a different earlier rating, that counter drops
	/// as the 1-star counter rises, so the number of votes stays the same. Either way the changed
	/// counters are uploaded to the rated account. Repeating the same rating uploads nothing and
	/// only redraws. The counters and accountInfo must still hold the rated account from
	/// SearchAccountInfoDownloaded.
	/// </summary>
	public void Give1Star()
	{
		print("Take 1 star");
		foreach(Button b in buttons)
		{
			b.interactable = false;
		}

		star1.color = colorRate;
		star2.color = colorNormal;
		star3.color = colorNormal;
		star4.color = colorNormal;
		star5.color = colorNormal;

		newStar = "1";

		if(oldStar != string.Empty)
		{
			// Same rating as before: nothing is uploaded, and ShowStars only unlocks the buttons
			// and redraws.
			if(oldStar == "1"){
				//Already have my star
				ShowStars();
			}

			// Example: changing a 2 to a 1 with counts 0 and 3 gives 1 and 2; the vote total stays
			// at 3.
			if(oldStar == "2"){
				//Actualizamos
				oneStarCount++;
				twoStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Actualizamos
				oneStarCount++;
				threeStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Actualizamos
				oneStarCount++;
				fourStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Actualizamos
				oneStarCount++;
				fiveStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			oneStarCount++;

			// A first rating adds one vote, so the average is recomputed over one more vote once
			// the refresh chain reaches ShowStars.
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

	/// <summary>
	/// Same steps as Give1Star for a 2-star rating: it tints the first two stars and moves one
	/// count into the 2-star counter.
	/// </summary>
	public void Give2Star()
	{
		print("Take 2 star");
		foreach(Button b in buttons)
		{
			b.interactable = false;
		}

		star1.color = colorRate;
		star2.color = colorRate;
		star3.color = colorNormal;
		star4.color = colorNormal;
		star5.color = colorNormal;

		newStar = "2";

		if(oldStar != string.Empty)
		{
			if(oldStar == "1"){
				//Actualizamos
				twoStarCount++;
				oneStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "3"){
				//Actualizamos
				twoStarCount++;
				threeStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Actualizamos
				twoStarCount++;
				fourStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Actualizamos
				twoStarCount++;
				fiveStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			twoStarCount++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

	/// <summary>
	/// Same steps as Give1Star for a 3-star rating, tinting the first three stars.
	/// </summary>
	public void Give3Star()
	{
		print("Take 3 star");
		foreach(Button b in buttons)
		{
			b.interactable = false;
		}

		star1.color = colorRate;
		star2.color = colorRate;
		star3.color = colorRate;
		star4.color = colorNormal;
		star5.color = colorNormal;

		newStar = "3";

		if(oldStar != string.Empty)
		{
			if(oldStar == "1"){
				//Actualizamos
				threeStarCount++;
				oneStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Actualizamos
				threeStarCount++;
				twoStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "4"){
				//Actualizamos
				threeStarCount++;
				fourStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Actualizamos
				threeStarCount++;
				fiveStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			threeStarCount++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

	/// <summary>
	/// Same steps as Give1Star for a 4-star rating, tinting the first four stars.
	/// </summary>
	public void Give4Star()
	{
		print("Take 4 star");
		foreach(Button b in buttons)
		{
			b.interactable = false;
		}

		star1.color = colorRate;
		star2.color = colorRate;
		star3.color = colorRate;
		star4.color = colorRate;
		star5.color = colorNormal;

		newStar = "4";

		if(oldStar != string.Empty)
		{
			if(oldStar == "1"){
				//Actualizamos
				fourStarCount++;
				oneStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Actualizamos
				fourStarCount++;
				twoStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Actualizamos
				fourStarCount++;
				threeStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "5"){
				//Actualizamos
				fourStarCount++;
				fiveStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			fourStarCount++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

	/// <summary>
	/// Same steps as Give1Star for a 5-star rating, tinting all five stars.
	/// </summary>
	public void Give5Star()
	{
		print("Take 5 star");
		foreach(Button b in buttons)
		{
			b.interactable = false;
		}

		star1.color = colorRate;
		star2.color = colorRate;
		star3.color = colorRate;
		star4.color = colorRate;
		star5.color = colorRate;

		newStar = "5";

		if(oldStar != string.Empty)
		{
			if(oldStar == "1"){
				//Actualizamos
				fiveStarCount++;
				oneStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", oneStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Actualizamos
				fiveStarCount++;
				twoStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", twoStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Actualizamos
				fiveStarCount++;
				threeStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", threeStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Actualizamos
				fiveStarCount++;
				fourStarCount--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", fourStarCount.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Already have my star
				ShowStars();
			}
		}
		else
		{
			print("Taking...");
			//Agregamos star
			fiveStarCount++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", fiveStarCount.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

	/// <summary>
	/// After the rated account is stored, the viewer's own account is downloaded into the shared
	/// accountInfo so its list can be edited next.
	/// </summary>
	void StarGiven(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
			print("Lamentable");
		}
		else
		{
			print("Got star!");
			//Actualizamos los litsados de stars
			AS_MySQLFieldMethods.TryToDownload(accountInfo, ownID, RefreshStars);
		}
	}

	void RefreshStars(string message)
	{
		if (message.ToLower().Contains( "error" ))
		{
			print("Lamentable refresh");
		}
		else
		{
			// Removes the old entry and appends the new one. For example, "_7:3,_12:5," with
			// searchID 12, oldStar "5" and newStar "2" becomes "_7:3,_12:2,". With no earlier
			// rating, the removed text "_12:," does not occur, so the entry is only appended.
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "star_own", AS_MySQLFieldMethods.GetFieldValue(accountInfo, "star_own").Replace("_" + searchID + ":" + oldStar + ",", string.Empty) + "_" + searchID + ":" + newStar + ",");

			// The list goes back under the viewer's own id; OwnInfoUploaded then reloads both
			// views.
			AS_MySQLFieldMethods.TryToUpload(accountInfo, ownID, OwnInfoUploaded);
		}
	}

	/// <summary>
	/// Unlocks the rating buttons and fills as many star sprites as the rounded average. Math.Round
	/// rounds halves to even, so 3.5 shows 4 and 2.5 shows 2. Since the average lies between 0 and
	/// 5, exactly one branch applies. Only sprites change here; the tint set by a Give method
	/// stays.
	/// </summary>
	void ShowStars()
	{
		foreach(Button b in buttons)
		{
			b.interactable = true;
		}

		int roundedStars = (int)Math.Round(starsOfID);

		print(roundedStars + " <======== RATE");

		if(roundedStars == 0)
		{
			star1.sprite = emptyStar;
			star2.sprite = emptyStar;
			star3.sprite = emptyStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(roundedStars == 1)
		{
			star1.sprite = fillStar;
			star2.sprite = emptyStar;
			star3.sprite = emptyStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(roundedStars == 2)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = emptyStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(roundedStars == 3)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = fillStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(roundedStars == 4)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = fillStar;
			star4.sprite = fillStar;
			star5.sprite = emptyStar;
		}

		if(roundedStars == 5)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = fillStar;
			star4.sprite = fillStar;
			star5.sprite = fillStar;
		}
	}
}
