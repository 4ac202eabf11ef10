/*
 * Every frame, copies the input field's text into the registration modifier. The email flag feeds
 * its email and the pass flag feeds its password; with both flags set, both get the same text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegistrationField : MonoBehaviour
{
    public bool email;
    public bool pass;

    public InputField field;
    public RegistrationModifer registrationModifer;

    void Start()
    {
        
    }

    void Update()
    {
        if(email == true)
        {
            registrationModifer.email = field.text;
        }
        if(pass == true)
        {
            registrationModifer.password = field.text;
        }

    }
}
