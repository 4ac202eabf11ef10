// Plain stand-in of the native gallery plug-in: the phone's gallery is a device, so it hands back the image file
// named by the setting EVENTSAPP_GALLERY_IMAGE (by default the blank placeholder gallery.png beside the program).
using System;
using System.IO;
using UnityEngine;

namespace Tastybits.NativeGallery
{
	public static class ImagePicker
	{
		public static void OpenGallery(Action<Texture2D> callback)
		{
			string path = Environment.GetEnvironmentVariable("EVENTSAPP_GALLERY_IMAGE") ?? Path.Combine(AppContext.BaseDirectory, "gallery.png");
			Texture2D texture = new Texture2D(1, 1);
			texture.LoadImage(File.ReadAllBytes(path));
			texture.name = Path.GetFileNameWithoutExtension(path);
			callback(texture);
		}
	}
}
