using UnityEngine;
using System.Xml.Serialization; // This line is required

[System.Serializable]	// This defines the class to Unity so that it will show up in the inspector
public class AS_CustomInfo
{
	[XmlIgnore]
	public GameObject someObject;	// This variable must be set to [XmlIgnore].
	public AS_PlayerClass playerClass = AS_PlayerClass.Mage;	// This is a great example of building enums into your custom class
	public AS_LevelInfo[] levels = new AS_LevelInfo[] {
		new AS_LevelInfo("Funky Town", 5),
		new AS_LevelInfo("Spooky Town", 2),
	};
	public AS_StatInfo[] stats = new AS_StatInfo[] {
		new AS_StatInfo("Stamina", 40),
		new AS_StatInfo("Intelligence", 75),
		new AS_StatInfo("Agility", 20),
	};
}
