/*
 * Lets the user pick a photo and crops it to a centred square. In the editor, testTexture is used
 * in place of the native gallery. The cropped texture is shown in photo and handed to
 * uploadScript, which only uploads once haveTexture is true.
 */
using Tastybits.NativeGallery;
using UnityEngine;
using UnityEngine.UI;

public class GalleryOpener : MonoBehaviour
{

    [SerializeField] public RawImage photo = null;
    [SerializeField] public Color color;
    [SerializeField] public Texture2D testTexture;
    [SerializeField] public UploadProfileImage uploadScript;


    void Start()
    {

    }
    public void OpenGallery()
    {
        // The native picker is not available in the editor, so testTexture takes its place there.
        if (Application.isEditor)
        {
            Debug.Log("Running in editor");
            ProcessImage(testTexture);
        }
        else
        {
            ImagePicker.OpenGallery((tex) =>{
                Debug.Log("here is your texture : " + tex.name);
                ProcessImage(tex);
            });
        }
    }

    private void ProcessImage(Texture2D texture)
    {
        // Landscape or square images keep a height-by-height square, centred horizontally. For
        // example, 800x600 reads from x = (800-600)/2 = 100 and y = 0, giving a 600x600 texture.
        // The two conditions exclude each other, so only one branch runs.
        if (texture.width >= texture.height)
        {
            Color[] image = texture.GetPixels((texture.width - texture.height) / 2, (texture.height - texture.height) / 2, texture.height, texture.height);
            Texture2D cropTexture = new Texture2D(texture.height, texture.height, TextureFormat.ARGB32, false);
            cropTexture.SetPixels(image);
            cropTexture.Apply();
            photo.texture = cropTexture;
            // The same texture object is shared with the upload script, so any later change to it
            // also changes what photo displays.
            uploadScript.profileImage = cropTexture;
            uploadScript.haveTexture = true;
        }

        // Portrait images keep a width-by-width square, centred vertically. For example, 600x800
        // reads from x = 0 and y = (800-600)/2 = 100, giving a 600x600 texture.
        if (texture.width < texture.height)
        {
            Color[] image = texture.GetPixels((texture.width - texture.width) / 2, (texture.height - texture.width) / 2, texture.width, texture.width);
            Texture2D cropTexture = new Texture2D(texture.width, texture.width, TextureFormat.ARGB32, false);
            cropTexture.SetPixels(image);
            cropTexture.Apply();
            photo.texture = cropTexture;
            uploadScript.profileImage = cropTexture;
            uploadScript.haveTexture = true;
        }
    }
  
}
