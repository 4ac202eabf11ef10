/*
 * Keeps an on-screen text area of appended log lines across scene loads, sized each frame to full
 * width and one third of the screen height.
 */
using UnityEngine;
using UnityEngine.UI;

public class console : MonoBehaviour
{
	public Rect window = new Rect(0, 0, 0, 0);
	private static ILogger logger = UnityEngine.Debug.logger;
	private InputField screen;
	private string log = " ";

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		screen = gameObject.GetComponent<InputField> ();
		UnityEngine.Debug.developerConsoleVisible = true;
	}

	void OnGUI()
	{
		// TextArea returns the edited text, so typing in it changes log.
		log = GUI.TextArea (window, log);
	}

	public void Log(string text)
	{
		log += "\n" + text;
	}

	void Update ()
	{
		window.width = Screen.width;
		window.height = Screen.height / 3;
	}
}
