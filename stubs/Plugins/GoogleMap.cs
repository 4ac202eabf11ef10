// Plain stand-in of the map plug-in: the map is drawn by a map server, so when enabled it logs what it would show.
using System;
using UnityEngine;

[Serializable]
public class GoogleMapLocation
{
	public string address;
}

[Serializable]
public class GoogleMapMarker
{
	public string label;
	public GoogleMapLocation[] locations;
}

public class GoogleMap : MonoBehaviour
{
	public GoogleMapLocation centerLocation;
	public GoogleMapMarker[] markers;

	void OnEnable()
	{
		Debug.Log("Map centred on " + centerLocation.address + (markers.Length > 0 ? ", marker " + markers[0].label : string.Empty));
	}
}
