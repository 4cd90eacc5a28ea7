using UnityEngine;

/// <summary>
/// The player's health. Wingmen heal it with a negative amount; once it is spent, the game-over
/// flag is raised for the level controller.
/// </summary>
public class PlayerController : MonoBehaviour {
	public int health = 100;

	public void PlayerHealthScript(int damage) {
		health = health - damage;
		if (health <= 0) {
			Globals.gameoverflag = true;
		}
	}
}
