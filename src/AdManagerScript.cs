/*
 * Shows Unity Ads and, once an ad ends, applies a reward or a fallback and loads a scene. Each
 * public entry point first calls playInAD or playAD, which clear the three shared result flags and
 * start the ad, then starts a coroutine that polls those flags every frame. AdCallbackHandler sets
 * one flag from the ad result, or the show method sets failed itself when no ad is ready. Some
 * coroutines reward only a finished view, while others act the same on any outcome. The show call
 * must come before StartCoroutine so the coroutine never reads flags left by an earlier ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class AdManagerScript : MonoBehaviour
{

		/// <summary>
		/// Result flags written by the show methods and the ads callback and polled by the waiting
		/// coroutines.
		/// </summary>
		private bool failed;
		private bool skipped;
		private bool watched;

		// Use this for initialization
		void Start ()
		{
				// The second argument turns test mode off.
				Advertisement.Initialize ("YOUR_GAME_ID", false);
		}

		public void checkLives ()
		{
				// At 0 lives or fewer the player watches an ad and is refilled to 3; otherwise one
				// life is spent and the level restarts at once, e.g. lives 2 becomes 1 with no ad.
				if (DataStoreScript.data.lives <= 0) {
						playInAD ();
						StartCoroutine (AdthenLives ());
				} else {
						DataStoreScript.data.lives = DataStoreScript.data.lives - 1;
						Application.LoadLevel (Application.loadedLevel);
				}
		}

	public void exittoMain(){

		Globals.level = 0;
		playInAD();
		StartCoroutine(AdthenExit ());

	}

		public void reinforcements ()
		{
				playAD ();
				StartCoroutine (AdthenReinforce ());
		}

		public void unlockTwo ()
		{
				playAD ();
				StartCoroutine (AdthenunlockTwo ());
		}

		public void unlockThree ()
		{
				playAD ();
				StartCoroutine (AdthenunlockThree ());
		}

		public void unlockFour ()
		{
				playAD ();
				StartCoroutine (AdthenunlockFour ());
		}

		public void unlockFive ()
		{
				playAD ();
				StartCoroutine (AdthenunlockFive ());
		}

		/// <summary>
		/// Clears the three result flags first, so the waiting coroutines only react to this ad's
		/// result. If no ad is ready, nothing is shown and the result is Failed.
		/// </summary>
		public void playInAD ()
		{
				failed = false;
				watched = false;
				skipped = false;
				ShowOptions options = new ShowOptions ();
				options.resultCallback = this.AdCallbackHandler;
				// Uses the default placement, whereas playAD asks for the rewardedVideo placement.
				if (Advertisement.isReady ()) {
						Advertisement.Show (null, options);
				} else {
						failed = true;
				}
		}

		public void playAD ()
		{
				failed = false;
				watched = false;
				skipped = false;
				ShowOptions options = new ShowOptions ();
				options.resultCallback = this.AdCallbackHandler;
				// The unlock and reinforcement paths use this placement and grant their reward
				// only on a Finished result.
				if (Advertisement.isReady ("rewardedVideo")) {
						Advertisement.Show ("rewardedVideo", options);
				} else {
						failed = true;
				}
		}

		/// <summary>
		/// Maps the result to one flag; the waiting coroutine picks it up on its next frame.
		/// </summary>
		private void AdCallbackHandler (ShowResult result)
		{
				switch (result) {
				case ShowResult.Finished:
						watched = true;
						break;
				case ShowResult.Skipped:
						skipped = true;
						break;
				case ShowResult.Failed:
						failed = true;
						break;
			}
		}

		IEnumerator AdthenLives ()
		{
				// Waits for any outcome, so the refill below happens whether the ad finished, was
				// skipped or failed.
				while (!watched && !skipped && !failed) {
						yield return null;
				}
				Globals.gameoverflag = false;
				DataStoreScript.data.lives = 3;
				Application.LoadLevel (Application.loadedLevel);
		}

	IEnumerator AdthenExit ()
	{
		// Any outcome returns to MainMenu; the ad result only delays the load.
		while (!watched && !skipped && !failed) {
			yield return null;
		}
		Globals.level = 0;
		Application.LoadLevel ("MainMenu");

	}



		IEnumerator  AdthenunlockTwo ()
		{
				// Checked every frame: only a finished view unlocks level two and loads Level04
				// with Globals.level 4, while a skip or failure loads MainMenu with level 0.
				while (true) {
						if (watched == true) {
								DataStoreScript.data.levelTwoUL = true;
								Globals.level = 4;
								Application.LoadLevel ("Level04");
						}
						if (skipped == true || failed == true) {
								Globals.level = 0;
								Application.LoadLevel ("MainMenu");
						}
						yield return null;
				}
		}

		/// <summary>
		/// Same pattern as AdthenunlockTwo, with Level05 and Globals.level 5.
		/// </summary>
		IEnumerator  AdthenunlockThree ()
		{
				while (true) {
						if (watched == true) {
								DataStoreScript.data.levelThreeUL = true;
								Globals.level = 5;
								Application.LoadLevel ("Level05");
						}
						if (skipped == true || failed == true) {
								Globals.level = 0;
								Application.LoadLevel ("MainMenu");
						}
						yield return null;
				}
		}

		/// <summary>
		/// Same pattern, with Level06 and Globals.level 6.
		/// </summary>
		IEnumerator  AdthenunlockFour ()
		{
				while (true) {
						if (watched == true) {
								DataStoreScript.data.levelFourUL = true;
								Globals.level = 6;
								Application.LoadLevel ("Level06");
						}
						if (skipped == true || failed == true) {
								Globals.level = 0;
								Application.LoadLevel ("MainMenu");
						}
						yield return null;
				}
		}

		/// <summary>
		/// Same pattern, with Level07 and Globals.level 7.
		/// </summary>
		IEnumerator  AdthenunlockFive ()
		{
				while (true) {
						if (watched == true) {
								DataStoreScript.data.levelFiveUL = true;
								Globals.level = 7;
								Application.LoadLevel ("Level07");
						}
						if (skipped == true || failed == true) {
								Globals.level = 0;
								Application.LoadLevel ("MainMenu");
						}
						yield return null;
				}
		}

		/// <summary>
		/// A finished view turns the wingman on and restores 3 lives before reloading; a skip or
		/// failure reloads the level unchanged.
		/// </summary>
		IEnumerator  AdthenReinforce ()
		{
				while (true) {
						if (watched == true) {
								Globals.wingmanOn = true;
								DataStoreScript.data.lives = 3;
								Application.LoadLevel (Application.loadedLevel);
						}
						if (skipped == true || failed == true) {
								Application.LoadLevel (Application.loadedLevel);
						}
						yield return null;
				}
		}
}
