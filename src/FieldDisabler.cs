using UnityEngine;
using UnityEngine.UI;

public class FieldDisabler : MonoBehaviour {

	public bool other;
	public InputField mainField;
	public Dropdown dropdownToDisable;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (mainField.text.Length == 0)
		{
			if (!other)
			{
				dropdownToDisable.interactable = true;
			}
		}
		else
		{
			dropdownToDisable.interactable = false;
		}
	
	}
}
