using UnityEngine;
using UnityEngine.SceneManagement;

public class TempStoreData : MonoBehaviour {

	public string id;
	public string currentAccountType;
	public string currentAccountPassword;
	public string idToSearchProfile;
	public string profilesToSearch;
	public string eventsToSearch;
	public string page;

	// Historial de escenas
	public string currentScene;
	public string pastScene;
	public string pastPastScene;

	private string activeScene;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	// Cuando se carga una escena distinta de la actual, se desplaza el historial
	void Update () {
		string scene = SceneManager.GetActiveScene().name;
		if (scene != activeScene && scene != currentScene) {
			pastPastScene = pastScene;
			pastScene = currentScene;
			currentScene = scene;
		}
		activeScene = scene;
	}

	// Retrocede el historial una escena, para que volver a pastScene no la apile de nuevo
	public void SceneHistorialBack () {
		currentScene = pastScene;
		pastScene = pastPastScene;
		pastPastScene = string.Empty;
	}
}
