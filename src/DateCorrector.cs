/*
 * Normalizes the InputField on the same GameObject when Correct is called, with the day, month and
 * year flags choosing the rules. A zero value clears the field. A one-digit day or month is
 * zero-padded, e.g. "7" becomes "07". Days above 31 and months above 12 are clamped, e.g. "45"
 * becomes "31".
 */
using UnityEngine;
using UnityEngine.UI;

public class DateCorrector : MonoBehaviour
{
	public bool day;
	public bool month;
	public bool year;
	// Use this for initialization
	void Start ()
	{
	}

	public void Correct ()
	{
		if (day) {
			InputField field = gameObject.GetComponent<InputField> ();
			if (field.text.Length > 0) {
				if (field.text == "0" || field.text == "00") {
					field.text = string.Empty;
				} else {
					if (field.text.Length == 1) {
						field.text = "0" + field.text;
					}
					// int.Parse throws on non-digit text.
					if (int.Parse (field.text) > 31) {
						field.text = "31";
					}
				}
			}
		}
		if (month) {
			InputField field = gameObject.GetComponent<InputField> ();
			if (field.text.Length > 0) {
				if (field.text == "0" || field.text == "00") {
					field.text = string.Empty;
				} else {
					if (field.text.Length == 1) {
						field.text = "0" + field.text;
					}
					if (int.Parse (field.text) > 12) {
						field.text = "12";
					}
				}
			}
		}
		if (year) {
			InputField field = gameObject.GetComponent<InputField> ();
			if (field.text.Length > 0) {
				if (field.text == "0" || field.text == "00" || field.text == "000" || field.text == "0000") {
					field.text = string.Empty;
				} else {
					// Years are clamped to 1000–9999, e.g. "25" becomes "1000".
					if (int.Parse (field.text) < 1000) {
						field.text = "1000";
					}
					if (int.Parse (field.text) > 9999) {
						field.text = "9999";
					}
				}
			}
		}
	}
}
