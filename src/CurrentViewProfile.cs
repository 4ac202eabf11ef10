using UnityEngine;

public class CurrentViewProfile : MonoBehaviour {

	public GetFieldDB idToRead;
	public GameObject temp;
	public TimedObjectDestruction camera;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(idToRead.currentID.Length > 0)
		{
			temp = GameObject.Find("Temp");
			TempStoreData tempData = temp.gameObject.GetComponent<TempStoreData>();

			tempData.idToSearchProfile = idToRead.currentID;
			camera.enabled = true;


			enabled = false;
		}
	}
}
