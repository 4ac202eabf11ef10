/*
 * Hands one event ID to a group of ReadEvent components and starts their queries.
 */
using UnityEngine;

public class ViewEventID : MonoBehaviour {

	public string ID;
	public ReadEvent activeStyle;
	public ReadEvent[] readers;
	public Transform[] styleReaders;
	
	
	public void SetID()
	{
		for (int i = 0; i < readers.Length; i++)
		{
			readers[i].idToRead = ID;
		}
		SetIDStyle();
	}
	private void SetIDStyle()
	{
		for (int i = 0; i < styleReaders.Length; i++)
		{
			ReadEvent eventReader = styleReaders[i].gameObject.GetComponent<ReadEvent>();
			eventReader.idToRead = ID;
		}
		// Only readers[6] is started here, so readers must hold at least seven entries.
		readers[6].StartQuery();
	}
	
	public void StartStyle()
	{
		activeStyle.StartQuery();
	}
}
