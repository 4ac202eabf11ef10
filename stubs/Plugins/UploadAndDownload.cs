// Replacement of the UploadAndDownload plug-in: downloads and uploads through WWW, with static events.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class UploadAndDownload : MonoBehaviour
{
	public class Data
	{
		public byte[] bytes;
	}

	public static event Action<Data> onDownloadComplete;
	public static event Action<string> onError;
	public static event Action<float> onProgress;
	public static event Action<string> onSaved;

	public string downloadDirectory;
	int uploads;

	public bool IsUploading { get { return uploads > 0; } }

	/// <summary>Downloads the URL; with save, stores it under downloadDirectory with the URL's file name.</summary>
	public void Download(string url, bool save)
	{
		StartCoroutine(Downloading(url, save, downloadDirectory));
	}

	IEnumerator Downloading(string url, bool save, string directory)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			if (onError != null) onError(www.error);
			yield break;
		}
		if (onProgress != null) onProgress(1f);
		if (onDownloadComplete != null) onDownloadComplete(new Data { bytes = www.bytes });
		if (save)
		{
			string path = directory + url.Substring(url.LastIndexOf('/') + 1);
			File.WriteAllBytes(path, www.bytes);
			if (onSaved != null) onSaved(path);
		}
	}

	public void UploadFile(string phpUrl, string folder, string localFile)
	{
		UploadBytes(phpUrl, folder, Path.GetFileName(localFile), File.ReadAllBytes(localFile));
	}

	public void UploadBytes(string phpUrl, string folder, string fileName, byte[] bytes)
	{
		WWWForm form = new WWWForm();
		form.AddField("folder", folder);
		form.AddBinaryData("file", bytes, fileName);
		StartCoroutine(Uploading(new WWW(phpUrl, form)));
	}

	IEnumerator Uploading(WWW www)
	{
		uploads++;
		yield return www;
		uploads--;
		if (www.error != null && onError != null) onError(www.error);
	}
}
