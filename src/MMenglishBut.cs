/*
 * Hides itself when language is already 0; a click sets language to 0, sets langChange and reloads
 * the current scene.
 */
using UnityEngine;


public class MMenglishBut : MonoBehaviour {

	void Start() {
		Debug.Log (DataStoreScript.data.language);
		if (DataStoreScript.data.language == 0) {
			gameObject.SetActive(false);
		}
	}

	void clickEng() {
		DataStoreScript.data.language = 0;
		DataStoreScript.data.langChange = true;
		Application.LoadLevel(Application.loadedLevel);
	}
}
