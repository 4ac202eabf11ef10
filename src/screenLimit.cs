using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current screen width and height in two labels each frame.
/// </summary>
public class screenLimit : MonoBehaviour
{
	public Text width, height;

	void Start ()
	{
	}

	void Update ()
	{
		width.text = Screen.width.ToString ();
		height.text = Screen.height.ToString ();
	}
}
