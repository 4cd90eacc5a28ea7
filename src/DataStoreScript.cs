/*
 * Keeps one persistent object that holds control settings, level unlocks and language, and stores
 * them in playerInfo.dat under the platform's persistent data path. Awake lets the first instance
 * survive scene loads and then reads the file, and OnApplicationQuit writes it back. Save and Load
 * copy each field to and from a serializable PlayerData with BinaryFormatter, and PlayerDataBinder
 * limits what Load will build from the file.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class DataStoreScript : MonoBehaviour {

	//control Variables
	public static DataStoreScript data;
	public float tiltSens;
	public float joypadSens;
	public int controlsetup;

	//player persistent info
	public int difficulty;
	public int lives;
	public bool levelTwoUL;	
	public bool levelThreeUL;
	public bool levelFourUL;
	public bool levelFiveUL;

	public int language;
	public bool langChange;

	/// <summary>
	/// The first instance becomes DataStoreScript.data and outlives scene changes; later copies
	/// destroy themselves.
	/// </summary>
	void Awake() {
		if (data == null) {
			DontDestroyOnLoad (gameObject);
			data = this;
		} else if (data != this){
			Destroy(gameObject);
		}
		Load();
	}

	void Update() {

	}

	public void Save() {
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create overwrites any earlier save, so each Save writes the whole current state.
		FileStream file = File.Create (Application.persistentDataPath + "/playerInfo.dat");
		
		PlayerData playerData = new PlayerData ();
		playerData.tiltSens = tiltSens;
		playerData.joypadSens = joypadSens;
		playerData.controlsetup = controlsetup;

		playerData.difficulty = difficulty;
		playerData.lives = lives;
		playerData.levelTwoUL = levelTwoUL;
		playerData.levelThreeUL = levelThreeUL;
		playerData.levelFourUL = levelFourUL;
		playerData.levelFiveUL = levelFiveUL;
		
		playerData.language = language;
		playerData.langchange = langChange;

		bf.Serialize (file, playerData);
		file.Close ();
	}

	public void Load() {
		// With no save file, every field keeps its Inspector value.
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			
			BinaryFormatter bf = new BinaryFormatter ();
			// A type the binder rejects throws out of Deserialize before any field is assigned, so
			// all fields stay unchanged.
			bf.Binder = new PlayerDataBinder ();
			PlayerData playerData;
			using (FileStream file = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open)) {
				playerData = (PlayerData)bf.Deserialize (file);
			}

			tiltSens = playerData.tiltSens;
			joypadSens = playerData.joypadSens;
			controlsetup = playerData.controlsetup;

			difficulty = playerData.difficulty;
			lives = playerData.lives;
			levelTwoUL = playerData.levelTwoUL;
			levelThreeUL = playerData.levelThreeUL;
			levelFourUL = playerData.levelFourUL;
			levelFiveUL = playerData.levelFiveUL;

			language = playerData.language;
			langChange = playerData.langchange;
		}
	}

	void OnApplicationQuit() {
		Save ();
	}
}

/// <summary>
/// The formatter stores these by field name, so a field added here must also be copied in both Save
/// and Load.
/// </summary>
[System.Serializable]
class PlayerData {
	public float tiltSens;
	public float joypadSens;
	public int controlsetup;
	
	public int difficulty;
	public int lives;
	public bool levelTwoUL;	
	public bool levelThreeUL;
	public bool levelFourUL;
	public bool levelFiveUL;
	
	public int language;
	public bool langchange;
}

//only lets the save file produce PlayerData objects
sealed class PlayerDataBinder : SerializationBinder {
	/// <summary>
	/// Only the full type name is compared; the assembly name is ignored.
	/// </summary>
	public override System.Type BindToType (string assemblyName, string typeName) {
		if (typeName == typeof(PlayerData).FullName) {
			return typeof(PlayerData);
		}
		throw new SerializationException ("Unexpected type in save file: " + typeName);
	}
}
