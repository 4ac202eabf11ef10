using UnityEngine;

public class PublicProfile : MonoBehaviour {

	public float lifetime;
	public Transform message;
	public bool publicProfile;
	public GameObject camera;	

	// Use this for initialization
	public void StartObject(){
		// Indica mensaje de perfil público o de perfil privado según el estado del bool
		if (publicProfile)
		{
            
			// Activa el script para la duración establecida
			message.gameObject.SetActive(true);
			Invoke("DisableObject", lifetime);
		}
		// Si el perfil no es público, entra en este código...
		else
		{
			// Se muestra la escena de perfil local o artista según el objeto
			camera = GameObject.Find("Camera");
			TimedObjectDestruction redirecter = camera.gameObject.GetComponent<TimedObjectDestruction>();
			redirecter.enabled = true;
		}
	}
	
	void DisableObject(){
		// Desactiva el script
		message.gameObject.SetActive(false);
	}
}
