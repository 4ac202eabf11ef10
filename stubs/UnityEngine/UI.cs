// Stand-in for the Unity engine, not the engine: the UI components with the members the scripts use.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = string.Empty; }

	public class InputField : MonoBehaviour { public string text = string.Empty; }

	public class Dropdown : MonoBehaviour { public int value; public bool interactable = true; }

	public class Toggle : MonoBehaviour { public bool isOn; }

	public class Button : MonoBehaviour { public bool interactable = true; }

	public class ScrollRect : MonoBehaviour { public float verticalNormalizedPosition; }

	public class RawImage : MonoBehaviour { public Texture texture; }

	public class Image : MonoBehaviour { public Sprite sprite; public Color color; }
}
