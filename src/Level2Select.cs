using UnityEngine;
using UnityEngine.UI;

public class Level2Select: MonoBehaviour {
	public Button but;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Runs after each scene load and needs DataStoreScript.data to exist already.
	/// </summary>
	void OnLevelWasLoaded() {
		if (DataStoreScript.data.levelTwoUL == false) {
			Debug.Log ("here");
			but.interactable = true;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
