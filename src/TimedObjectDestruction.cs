using UnityEngine;

public class TimedObjectDestruction : MonoBehaviour {

	public float timeOut = 0.1f;

	// Se llama al activarse por primera vez
	void Start () {
		Invoke("DestroyNow", timeOut);
	}

	// Activa el NextScreen de la escena, que carga la escena marcada, y se destruye
	void DestroyNow () {
		NextScreen nextScreen = GameObject.Find("Sistema de eventos").GetComponent<NextScreen>();
		nextScreen.enabled = true;
		Destroy(gameObject);
	}
}
