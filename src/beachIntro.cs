/*
 * Hides its own GameObject when endit is called.
 */
using UnityEngine;

public class beachIntro : MonoBehaviour {
	
    private void endit() {
        gameObject.SetActive(false);
    }
}
