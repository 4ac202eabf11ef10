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
	public float starsOfID;

	public bool ownInfoStars;

	private string path;
	private string _ownStarID;

	public string oldStar;
	public string newStar;

	private bool star;

	private int _1;
	private int _2;
	private int _3;
	private int _4;
	private int _5;

	public GameObject temp;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start ()
	{
		temp = GameObject.Find("Temp");
		TempStoreData data = temp.gameObject.GetComponent<TempStoreData>();
			
		ownID = int.Parse(data.id);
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
			_ownStarID = AS_MySQLFieldMethods.GetFieldValue(accountInfo, "star_own");

			ownStarID = _ownStarID.Split(',');

			foreach(string s in ownStarID)
			{
				string search = "_" + searchID + ":";

				if(s.Contains(search))
				{
					star = true;

					oldStar = s.Substring((s.IndexOf(search)+search.Length));

					break;
				}
			}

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
			_1 = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "1_star"));
			_2 = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "2_star"));
			_3 = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "3_star"));
			_4 = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "4_star"));
			_5 = int.Parse(AS_MySQLFieldMethods.GetFieldValue(accountInfo, "5_star"));

			if(_1+_2+_3+_4+_5 != 0)
			{
				starsOfID =(float)( (_1*1) + (_2*2) + (_3*3) + (_4*4) + (_5*5) )/(_1+_2+_3+_4+_5);
			}
			else
			{
				starsOfID = 0;
			}

			ShowStars();
		}
	}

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
			if(oldStar == "1"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "2"){
				//Actualizamos
				_1++;
				_2--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Actualizamos
				_1++;
				_3--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Actualizamos
				_1++;
				_4--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Actualizamos
				_1++;
				_5--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			_1++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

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
				_2++;
				_1--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "3"){
				//Actualizamos
				_2++;
				_3--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Actualizamos
				_2++;
				_4--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Actualizamos
				_2++;
				_5--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			_2++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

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
				_3++;
				_1--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Actualizamos
				_3++;
				_2--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "4"){
				//Actualizamos
				_3++;
				_4--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "5"){
				//Actualizamos
				_3++;
				_5--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			_3++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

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
				_4++;
				_1--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Actualizamos
				_4++;
				_2--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Actualizamos
				_4++;
				_3--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Already have my star
				ShowStars();
			}

			if(oldStar == "5"){
				//Actualizamos
				_4++;
				_5--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}
		}
		else
		{
			//Agregamos star
			_4++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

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
				_5++;
				_1--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "1_star", _1.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "2"){
				//Actualizamos
				_5++;
				_2--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "2_star", _2.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "3"){
				//Actualizamos
				_5++;
				_3--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "3_star", _3.ToString());
				AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
			}

			if(oldStar == "4"){
				//Actualizamos
				_5++;
				_4--;

				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
				AS_MySQLFieldMethods.SetFieldValue(accountInfo, "4_star", _4.ToString());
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
			_5++;

			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "5_star", _5.ToString());
			AS_MySQLFieldMethods.TryToUpload(accountInfo, searchID, StarGiven);
		}
	}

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
			AS_MySQLFieldMethods.SetFieldValue(accountInfo, "star_own", AS_MySQLFieldMethods.GetFieldValue(accountInfo, "star_own").Replace("_" + searchID + ":" + oldStar + ",", string.Empty) + "_" + searchID + ":" + newStar + ",");

			AS_MySQLFieldMethods.TryToUpload(accountInfo, ownID, OwnInfoUploaded);
		}
	}

	void ShowStars()
	{
		foreach(Button b in buttons)
		{
			b.interactable = true;
		}

		int get = int.Parse(Math.Round(starsOfID).ToString());

		print(get + " <======== RATE");

		if(get == 0)
		{
			star1.sprite = emptyStar;
			star2.sprite = emptyStar;
			star3.sprite = emptyStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(get == 1)
		{
			star1.sprite = fillStar;
			star2.sprite = emptyStar;
			star3.sprite = emptyStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(get == 2)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = emptyStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(get == 3)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = fillStar;
			star4.sprite = emptyStar;
			star5.sprite = emptyStar;
		}

		if(get == 4)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = fillStar;
			star4.sprite = fillStar;
			star5.sprite = emptyStar;
		}

		if(get == 5)
		{
			star1.sprite = fillStar;
			star2.sprite = fillStar;
			star3.sprite = fillStar;
			star4.sprite = fillStar;
			star5.sprite = fillStar;
		}
	}
}
