using UnityEngine;

/// <summary>
/// The level's shared state, read and written by every beast.
/// </summary>
public class gui_script : MonoBehaviour {

	// True pauses every beast.
	public static bool stopescene;
	public static int currentscore;
	public static int HEALTH = 100;
	// Set while the player's sound must not play.
	public static bool kill;
}
