/*
 * Sends the entered email to the account system's password recovery, and shows the success text
 * unless the reply contains "error" in any letter case.
 */
using SignInWithGALLALIX;
using UnityEngine;
using UnityEngine.UI;

public class RecoverPasswordDB : MonoBehaviour {

	public InputField email;

	public Text success;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start () 
	{

	}

	public void RecoverPassword()
	{
		AS_MySQLFieldMethods.TryToRecoverPassword(email.text, RecoverPasswordCallback);
	}

	private void RecoverPasswordCallback(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			return;
		}
		
		success.enabled = true;
	}
}
