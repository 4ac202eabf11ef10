/*
 * Opens social or web links for one button. StartURL must run first: it enables the button and
 * strips the known address prefixes from URL to get a profile name. OpenFB and OpenTW then try the
 * app link for that profile and open the web URL one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class OpenURL : MonoBehaviour
{
    public string URL;
    public string profile;
    public bool FB;
    public bool TW;

    public Button button;
    


    public void StartURL()
    {
        // URLs of three characters or fewer are ignored, which leaves the button and profile
        // unchanged.
        if (URL.Length > 3)
        {
            if(button != null)
            {
                button.interactable = true;
            }
                

            if (FB)
            {
                ProcessFB();
            }
            
            if (TW)
            {
                ProcessTW();
            }
        }
    }

    private void ProcessFB()
    {
        profile = URL.Replace("https://m.facebook.com/", string.Empty).Replace("?ref=bookmarks", string.Empty).Replace("https://www.facebook.com/", string.Empty).Replace(" ", string.Empty);
    }

    private void ProcessTW()
    {
        profile = URL.Replace("https://twitter.com/", string.Empty).Replace("https://mobile.twitter.com/", string.Empty);
    }

    /// <summary>
    /// Both links are opened in turn, with no check on whether the app link worked, so the web URL
    /// opens after one second in every case.
    /// </summary>
    IEnumerator FacebookOpen(string profileFB)
    {
        Application.OpenURL("fb://page/" + profileFB);
        yield return new WaitForSeconds(1);
        Application.OpenURL(URL);
    }

    IEnumerator TwitterOpen(string profileTW)
    {
        Application.OpenURL("twitter://user?screen_name=" + profileTW);
        yield return new WaitForSeconds(1);
        Application.OpenURL(URL);
    }

    public void OpenFB()
    {
        StartCoroutine(FacebookOpen(profile));
    }
    public void OpenYT()
    {
        Application.OpenURL(URL);
    }
    public void OpenIG()
    {
        // URL is used directly as the username here, without the prefix stripping.
        Application.OpenURL("instagram://user?username=" + URL);
    }
    public void OpenTW()
    {
        StartCoroutine(TwitterOpen(profile));
    }
    public void OpenG()
    {
        Application.OpenURL(URL);
    }
}
