/*
 * Shows the semicolon-separated profile ids held by the "Temp" object's TempStoreData one page at
 * a time, in a fixed set of profile slots. Start splits the list and fills the page, or shows
 * foundNothing when the list has at most one character. PageUp and PageDown only change page and
 * store it in TempStoreData, and FillPage reads it back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SplitList : MonoBehaviour {

	public ScrollRect scroll;
	public Transform foundNothing;
	public Transform[] profiles;
	public string[] IDS;
	public int page;
	public int iterator1;
	public int iterator3;
	public Text paginasText;
	public Transform paginas;
	public Transform pageUp;
	public Transform pageDown;
	public GameObject temp;

	private string path;


	// Use this for initialization
	void Start () {

		temp = GameObject.Find("Temp");
		TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();

		
		if(tempData.profilesToSearch.Length > 1){
			IDS = tempData.profilesToSearch.Split(';');
			FillPage();
		}else{
			foundNothing.gameObject.SetActive(true);
			
		}
		
	}

	public void PageUp(){
		page++;
		iterator3 = 0;

		TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();
		tempData.page = page.ToString();
	}
	
	public void PageDown(){
		
		page--;
		iterator3 =0;

		TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();
		tempData.page = page.ToString();
	}
	
	public void FillPage(){
		TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();


		if(tempData.page.Length > 0){
			page = int.Parse(tempData.page);
		}

		paginasText.text = (page + 1).ToString();





		if(page == 0){
			pageDown.gameObject.SetActive(false);
		}
		else{
			pageDown.gameObject.SetActive(true);
		}

		for(int i = 0; i < profiles.Length; i++){
			
			profiles[i].gameObject.SetActive(false);
		}
		
		
		scroll.verticalNormalizedPosition = 1;
		
		pageUp.gameObject.SetActive(false);
		
		// Example: with 5 slots, page 1 starts at IDS[5]. Empty entries, such as the one after a
		// trailing ';', are skipped. Once the fifth slot is filled and IDS[10] is non-empty,
		// pageUp is shown and the loop stops. iterator3 is not reset on entry; only PageUp,
		// PageDown and this break set it to zero.
		iterator1 = (profiles.Length * page);
		
		
		while(iterator1 < IDS.Length){
			if(IDS[iterator1].Length > 0){
			GetFieldDB query = profiles[iterator3].gameObject.GetComponent<GetFieldDB>();
			query.currentID = IDS[iterator1];
			
			
			
			
			profiles[iterator3].gameObject.SetActive(true);
			
			query.TryGetInfo();
			
			
			iterator3++;
			
			
			if(iterator3 == profiles.Length && iterator1 + 1 < IDS.Length && IDS[iterator1 + 1].Length > 0){
				iterator3 = 0;
				
				paginas.gameObject.SetActive(true);
				
				pageUp.gameObject.SetActive(true);
				
				break;
			}

			}
			
			iterator1++;

		}
		
	}
}
