/*
 * Uploads the chosen profile picture as a PNG. Start finds the "Temp" object and takes the user id
 * from it to build the file name. UploadImage runs only after GalleryOpener sets profileImage and
 * haveTexture. It scales the image, encodes it as PNG, uploads it unless an upload is already
 * running, and records the resulting address.
 */
using Tastybits.NativeGallery;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;

public class UploadProfileImage : MonoBehaviour
{
    [SerializeField] public Texture2D profileImage;
    [SerializeField] public string pathPHP;
    [SerializeField] public string pathFile;
    [SerializeField] public string fileName;
    [SerializeField] public string completeFilePath;
    [SerializeField] public bool haveTexture;
    
    private string id;
    private int intID;
    private string path;

    private UploadAndDownload uploader = new UploadAndDownload();
    [SerializeField] public GameObject temp;

    private void Start()
    {
        // A "Temp" object carrying TempStoreData must exist, or GetID fails.
        temp = GameObject.Find("Temp");
        GetID();
    }

    private void GetID()
    {
        TempStoreData tempStoreData = temp.gameObject.GetComponent<TempStoreData>();
        id = tempStoreData.id;
        // Parsing drops leading zeros, so an id of "042" gives "42.png". A non-numeric id throws
        // here.
        intID = int.Parse(id);
        fileName = intID.ToString() + ".png";
    }

    public void UploadImage()
    {
        if (haveTexture == true)
        {
            // The texture is scaled to 512x512 in place, so the shared texture shown in photo
            // changes too.
            TextureScale.Bilinear(profileImage, 512, 512);
            byte[] bytes = profileImage.EncodeToPNG();

            if (!uploader.IsUploading)
            {
                uploader.UploadBytes(pathPHP, pathFile, fileName, bytes);
            }

            // The address is set even when the upload was skipped because another one was still
            // running.
            completeFilePath = "www.profilephotos.example/" + pathFile + "/" + fileName;
        }
    }
}
