/*
 * Reads the current account ID from Local\CurrentID and downloads that account. It then asks the
 * account system for other accounts with similar values in the FieldToSearch column, collecting
 * their FieldToReturn values into similarAccountsInfo. The results are only logged, joined with "
 * | ".
 */
using SignInWithGALLALIX;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SearchNameDB : MonoBehaviour
{
	private string path;

	public string FieldToReturn;

	public string FieldToSearch;

	public List <string> similarAccountsInfo;

	public int accountId;

	private AS_AccountInfo accountInfo = new AS_AccountInfo();


	void Start ()
	{
		path = Application.persistentDataPath + @"\";
		if (!Directory.Exists(path + @"Local\"))
		{
			Directory.CreateDirectory(path + @"Local\");
		}
		if (!Directory.Exists(path + @"Accounts\"))
		{
			Directory.CreateDirectory(path + @"Accounts\");
		}
		var sr = File.OpenText(path + @"Local\CurrentID");	
		// int.Parse throws if CurrentID is missing, empty or non-numeric, and then no download
		// starts.
		accountId = int.Parse(sr.ReadLine());	
		sr.Close();
		AS_MySQLFieldMethods.TryToDownload(accountInfo, accountId, AccountInfoDownloaded);
	}

	private void AccountInfoDownloaded(string message)
	{
		if (message.ToLower().Contains("error"))
		{
			AS_Methods.Log(this, LogType.Error,"Account System: " + message);
		}
		else
		{
			// A search starts once for each field named FieldToSearch; if no column matches,
			// nothing more happens.
			foreach(AS_MySQLField field in accountInfo.fields)
			{
				if (field.name == FieldToSearch)
				{
					AS_MySQLFieldMethods.TryToGetSimilar(
														accountInfo,
														field.name,
														FieldToReturn,
														false,
														similarAccountsInfo,
														OnSimilarAccountsFound);
					
				}
			}
		}
	}

	private void OnSimilarAccountsFound(string returnedMessage)
	{
		if (AS_ErrorHandling.IsAnError(returnedMessage))
		{
			Debug.Log(returnedMessage);
			return;
		}
		else
		{
			AS_Methods.Log(this, LogType.Log,"Account System: " + returnedMessage + " - Add any custom Logic here!");

			if (similarAccountsInfo.Count == 0)
			{
				Debug.Log("No similar accounts were found!");
				return;
			}
			
			// For example, one result logs "1 Similar account was" and three give "3 Similar
			// accounts were".
			string countMessage = similarAccountsInfo.Count.ToString() + " Similar account" + (similarAccountsInfo.Count >= 2 ? "s were" : " was") + " successfully downloaded!\n";
			Debug.Log(countMessage);
			// Iterate over all similar account's info here and do something with it!
			string similarValues = string.Empty;
			foreach(string requestedValue in similarAccountsInfo)
			{
				similarValues += requestedValue + " | ";
			}
			// Drops the trailing " | "; the list is non-empty here because a count of zero
			// returned above, so the length is at least 3.
			similarValues= similarValues.Remove(similarValues.Length - 3,3);
			AS_Methods.Log(this, LogType.Log,"Account System:\nSimilar account Info:\n" + similarValues);
		}
	}

	void Update ()
	{
	}

}
