using UnityEngine;
using UnityEngine.UI;
using System.IO;


public class CreateList : MonoBehaviour {


	// Use this for initialization
	void Start () {

		StreamWriter list = File.CreateText(Application.persistentDataPath + "/list.list");
			list.Close();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
