/*
 * Validates one form field every FixedUpdate and publishes the result in activated, which
 * ButtonActivation reads. Mode flags choose the check: text length within bounds, originalPassword
 * against the session password in TempStoreData, password against its confirmation field, tick for
 * at least one toggle on, or dropdown for a selection other than index 0. A failing check shows
 * errorText. The checks run in a fixed order and each one overwrites activated, so when several
 * modes are set, the last one decides.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampoObligatorioCheck : MonoBehaviour {

    public bool text, originalPassword, password, tick, dropdown;
    public bool activated;
    public int minCharacter, maxCharacter;
    public int chara;
    public Text textToCheck;
    public InputField passwordToCheck, passwordToCompareWith;
    public Toggle[] tickToCheck;
    public int tickCount;
    public Dropdown dropdownToCheck;
    public bool other;

    public Text errorMessage;
    public string errorText;

    public GameObject temp;

    // Use this for initialization
    void Start () {
        temp = GameObject.Find("Temp");
    }
	
	// Update is called once per frame
	void FixedUpdate () {
            if (text)
            {
                // Both bounds are inclusive. For example, with min 3 and max 10, "ab" fails and
                // "abcd" passes.
                if (textToCheck.text.Length >= minCharacter)
                {
                    if (textToCheck.text.Length <= maxCharacter)
                    {
                        activated = true;
                    }
                    else
                    {
                        activated = false;
                    }
                }

                else
                {
                    activated = false;
                }

                if (!activated)
                {
                    errorMessage.text = errorText;
                }
                else
                {
                    errorMessage.text = string.Empty;
                }

                // chara mirrors the current text length on every step.
                chara = textToCheck.text.Length;
            }

            if (originalPassword) {
                TempStoreData temporales = temp.gameObject.GetComponent<TempStoreData>();
                // The TempStoreData component is fetched on every step, and the comparison is
                // exact text equality.
                string passwordComparison = temporales.currentAccountPassword;
                if (passwordComparison == passwordToCheck.text)
                {
                    activated = true;
                }
                else {
                    activated = false;
                }

                if (!activated)
                {
                    errorMessage.text = errorText;
                }
                else
                {
                    errorMessage.text = string.Empty;
                }
            }

            if (password)
            {
                if (passwordToCheck.text == passwordToCompareWith.text)
                {
                    activated = true;
                }
                else {
                    activated = false;
                }
                if (!activated)
                {
                    errorMessage.text = errorText;
                }
                else
                {
                    errorMessage.text = string.Empty;
                }
            }

            if (tick)
            {
                // With more than one toggle, any one of the first tickCount toggles passing is
                // enough. With tickCount 0 or 1, only tickToCheck[0] is read.
                if (tickCount > 1)
                {
                    activated = false;
                    for (int s = 0; s < tickCount; s++)
                    {
                        if (tickToCheck[s].isOn)
                        {
                            activated = true;
                        }
                    }
                }
                else
                {
                    if (tickToCheck[0].isOn)
                    {
                        activated = true;
                    }
                    else
                    {
                        activated = false;
                    }
                }

                // The error text is updated only when tickCount is exactly 1.
                if (tickCount == 1)
                {
                    if (!activated)
                    {
                        errorMessage.text = errorText;
                    }
                    else
                    {
                        errorMessage.text = string.Empty;
                    }
                }
            }

            if (dropdown)
            {
                // other forces a pass whatever the dropdown shows; otherwise index 0 counts as no
                // selection.
                if (other)
                {
                    activated = true;
                }
                if (!other)
                {
                    if (dropdownToCheck.value == 0)
                    {
                        activated = false;
                    }
                    else
                    {
                        activated = true;
                    }
                }

                if (!activated)
                {
                    errorMessage.text = errorText;
                }
                else
                {
                    errorMessage.text = string.Empty;
                }
            }
        
	}
}
