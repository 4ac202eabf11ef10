using UnityEngine;

[System.Serializable]	// This defines the class to Unity so that it will show up in the inspector
public class AS_StatInfo
{
	public bool show;
	public string name = string.Empty;
	public int value;
	
	public AS_StatInfo() {
	}
	
	public AS_StatInfo(string _name, int _value) {
		this.name = _name;
		this.value = _value;
	}
}
