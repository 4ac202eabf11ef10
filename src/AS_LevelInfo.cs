using UnityEngine;

[System.Serializable]	// This defines the class to Unity so that it will show up in the inspector
public class AS_LevelInfo
{
	public bool show;
	public string name = string.Empty;
	public int score;
	
	public AS_LevelInfo() {
	}
	
	public AS_LevelInfo(string _name, int _score) {
		this.name = _name;
		this.score = _score;
	}
}
