using UnityEngine;
using UnityEngine.UI;

public class FieldActivator : MonoBehaviour {

	public InputField field;
	public CampoObligatorioCheck checker;
	public Text errorText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Si no llena el campo también se desactiva el script y el texto que puede tener
		if (field.text.Length == 0)
		{
			checker.activated = true;
			checker.enabled = false;
			gameObject.SetActive(false);
			errorText.text = string.Empty;
		}
		// Si llena el campo, entonces se evalua el otro script
		else
		{
			checker.enabled = true;
		}
	
	}
}
