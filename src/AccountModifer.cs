/*
 * Copies one UI control's current value into a shared SaveAccount every frame, and the inspector
 * flags choose which account field it feeds. Each set flag reads a component on this same
 * GameObject: an InputField for text fields, a Dropdown for integer fields, and a Toggle for the
 * account-type and yes/no fields. Several flags may be on at once, and each writes its own field.
 * The three account-type flags, however, all write the same artistAccount, venueAccount and
 * publicAccount trio, so whichever runs last in a frame decides it.
 */
using UnityEngine;

public class AccountModifer : MonoBehaviour
{
    

    /// <summary>
    /// Destination record written on every frame while a flag is set, so it tracks the control's
    /// live value as the user edits.
    /// </summary>
    public SaveAccount account;

    /// <summary>
    /// Each flag needs the matching component on this GameObject; if it is absent, GetComponent
    /// returns null and the read throws a NullReferenceException every frame.
    /// </summary>
    public bool username;
    public bool password;
    public bool email;
    public bool secondaryEmail;
    public bool name;

    public bool artistAccount;
    public bool venueAccount;
    public bool publicAccount;
    public bool type;
    public bool style;
    public bool country;
    public bool localidad;
    public bool direction;
    public bool contactEmail;
    public bool honorary;
    public bool aforo;
    public bool soundEquip;
    public bool soundTec;
    public bool aboutYou;
    public bool video;

    public bool facebook;
    public bool twitter;
    public bool instagram;
    public bool snapchat;
    public bool google;
    

	// Use this for initialization
	void Start ()
	{
        
	}
	
	// Update is called once per frame
	void Update () {
		// InputField branches copy the text exactly as typed, including an empty string once the
		// field is cleared.
		if(username)
        {
            UnityEngine.UI.InputField bufferUser = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.username = bufferUser.text;
        }
        if(password)
        {
            UnityEngine.UI.InputField bufferPassword = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.password = bufferPassword.text;
        }
        if(email)
        {
            UnityEngine.UI.InputField bufferEmail = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.email = bufferEmail.text;
        }
        if(secondaryEmail)
        {
            UnityEngine.UI.InputField bufferSecondaryemail = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.secondaryEmail = bufferSecondaryemail.text;
        }
        if(name)
        {
            UnityEngine.UI.InputField bufferName = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.name = bufferName.text;
        }
        // The account-type branches write only while their toggle is on. Switching a toggle off
        // clears nothing, so the last pattern written stays. For example, with artist on the
        // fields become 1,0,0, and they stay 1,0,0 after it is switched off unless another type's
        // toggle turns on.
        if(artistAccount)
        {
            UnityEngine.UI.Toggle bufferAccountType = this.gameObject.GetComponent<UnityEngine.UI.Toggle>();
            if (bufferAccountType.isOn)
            {
                account.artistAccount = 1;
                account.venueAccount = 0;
                account.publicAccount = 0;
            }
        }
        if (venueAccount)
        {
            UnityEngine.UI.Toggle bufferAccountType = this.gameObject.GetComponent<UnityEngine.UI.Toggle>();
            if (bufferAccountType.isOn)
            {
                account.artistAccount = 0;
                account.venueAccount = 1;
                account.publicAccount = 0;
            }
        }
        if (publicAccount)
        {
            UnityEngine.UI.Toggle bufferAccountType = this.gameObject.GetComponent<UnityEngine.UI.Toggle>();
            if (bufferAccountType.isOn)
            {
                account.artistAccount = 0;
                account.venueAccount = 0;
                account.publicAccount = 1;
            }
        }
        if(type)
        {
            // Dropdown.value is the zero-based option index, so picking the third option stores 2;
            // the option's label text is not saved.
            UnityEngine.UI.Dropdown bufferType = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
            account.type = bufferType.value;
        }
        if (style)
        {
            UnityEngine.UI.Dropdown bufferStyle = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
            account.style = bufferStyle.value;
        }
        if (country)
        {
            UnityEngine.UI.Dropdown bufferCountry = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
            account.country = bufferCountry.value;
        }
        if (localidad)
        {
            UnityEngine.UI.Dropdown bufferLocalidad = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
            account.localidad = bufferLocalidad.value;
        }
        if (direction)
        {
            UnityEngine.UI.InputField bufferDirection = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.direction = bufferDirection.text;
        }
        if (contactEmail)
        {
            UnityEngine.UI.InputField bufferContactEmail = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.contactEmail = bufferContactEmail.text;
        }
        if (honorary)
        {
            UnityEngine.UI.Dropdown bufferHonorary = this.gameObject.GetComponent<UnityEngine.UI.Dropdown>();
            account.honorary = bufferHonorary.value;
        }
        if (aforo)
        {
            UnityEngine.UI.InputField bufferAforo = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            // aforo is kept as the raw field text and is not parsed into a number, unlike the
            // dropdown fields, which store integers.
            account.aforo = bufferAforo.text;
        }
        if (soundEquip)
        {
            // Unlike the account-type toggles, these write both states on every frame, storing 1
            // when the toggle is on and 0 when it is off.
            UnityEngine.UI.Toggle bufferSoundEquip = this.gameObject.GetComponent<UnityEngine.UI.Toggle>();
            if(bufferSoundEquip.isOn)
            {
                account.soundEquip = 1;
            }
            else
            {
                account.soundEquip = 0;
            }
        }
        if (soundTec)
        {
            UnityEngine.UI.Toggle bufferSoundTec = this.gameObject.GetComponent<UnityEngine.UI.Toggle>();
            if (bufferSoundTec.isOn)
            {
                account.soundTec = 1;
            }
            else
            {
                account.soundTec = 0;
            }
        }
        if (aboutYou)
        {
            UnityEngine.UI.InputField bufferAboutYou = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.aboutYou = bufferAboutYou.text;
        }
        if (video)
        {
            UnityEngine.UI.InputField bufferVideo = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.video = bufferVideo.text;
        }
        if (facebook)
        {
            UnityEngine.UI.InputField bufferFacebook = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.facebook = bufferFacebook.text;
        }
        if (twitter)
        {
            UnityEngine.UI.InputField bufferTwitter = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.twitter = bufferTwitter.text;
        }
        if (instagram)
        {
            UnityEngine.UI.InputField bufferInstagram = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.instagram = bufferInstagram.text;
        }
        if (snapchat)
        {
            UnityEngine.UI.InputField bufferSnapchat = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.snapchat = bufferSnapchat.text;
        }
        if (google)
        {
            UnityEngine.UI.InputField bufferGoogle = this.gameObject.GetComponent<UnityEngine.UI.InputField>();
            account.google = bufferGoogle.text;
        }
    }
}
