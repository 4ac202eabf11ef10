using UnityEngine;

public class PressBack : MonoBehaviour {

	public float lifetime;
	public Transform message;

	// Use this for initialization
	public void StartObject(){
		
		// Activa el script para la duración establecida
		message.gameObject.SetActive(true);
		Invoke("DisableObject", lifetime);
	}
	
	void DisableObject(){
		// Desactiva el script
		message.gameObject.SetActive(false);
	}
}
