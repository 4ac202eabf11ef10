/*
 * Shows a profile picture in a RawImage. DownloadImage starts a coroutine that fetches the image
 * at url and puts it in avatarImage, or puts defaultAvatarImage there if the request reports an
 * error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownloadProfileImage : MonoBehaviour
{
    [SerializeField] public bool hasImage = false;

    [SerializeField] public string url;
    [SerializeField] public RawImage avatarImage;

    [SerializeField] public Texture2D defaultAvatarImage;

    public void SetDefaultImage()
    {
        avatarImage.texture = defaultAvatarImage;
    }

    public void DownloadImage()
    {
        // The coroutine is started by its name as a string, so renaming GetImage without changing
        // this string stops the download from starting.
        StartCoroutine("GetImage");
    }

    IEnumerator GetImage()
    {
        Debug.Log("Starting downloading image");
        // The texture starts at 1x1 because LoadImageIntoTexture replaces its size and contents
        // with the downloaded image.
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);
        yield return www;

        // A failed request shows the default avatar and ends the coroutine, so avatarImage never
        // holds a partial texture.
        if (www.error != null)
        {
            SetDefaultImage();
            yield break;
        }

        Debug.Log("Image downloaded");

        www.LoadImageIntoTexture(texture);

        avatarImage.texture = texture;


    }
}
