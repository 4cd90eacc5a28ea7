/*
 * Ends the application when a UI control calls its public click handler.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	public void exitClick() {
		Application.Quit();
	}
}
