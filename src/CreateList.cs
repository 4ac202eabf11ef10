using UnityEngine;
using UnityEngine.UI;
using System.IO;


public class CreateList : MonoBehaviour {


	// Use this for initialization
	void Start () {

		StreamWriter CreateList = File.CreateText(Application.persistentDataPath + "/list.list");
			CreateList.Close();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
