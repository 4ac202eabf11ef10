using UnityEngine;

public class AppPath : MonoBehaviour
{

    public string persistent;
    public string localApp;

    public UnityEngine.UI.Text teext;
    public UnityEngine.UI.Text text;

	// Use this for initialization
	void Start ()
    {
        // persistentDataPath is writable at runtime and survives app updates. dataPath points at
        // the app's bundled data.
        persistent = Application.persistentDataPath;
        localApp = Application.dataPath;
        Debug.Log(persistent);
        teext.text = persistent;
        text.text = localApp;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
