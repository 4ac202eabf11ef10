using UnityEngine;
using UnityEngine.UI;

public class MapsGetLocation : MonoBehaviour {

	public string locationString;
	public string addressString;
	public Dropdown location;
	public InputField address;
	public InputField label;
	public GoogleMap map;

	public void SetMap()
	{
		// Los espacios de la dirección se pasan como '+', sin juntar las palabras, y la dirección se coloca en el centro del mapa y en el marcador
		addressString = address.text.Replace(" ", "+");
		map.centerLocation.address = addressString;
		map.markers[0].label = label.text.Replace(" ", string.Empty);
		map.markers[0].locations[0].address = addressString;
		map.enabled = true;
	}
}
