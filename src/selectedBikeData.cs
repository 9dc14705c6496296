using UnityEngine;

/// <summary>
/// The bus picked on the selection screen, and whether the player came from the level-complete
/// screen.
/// </summary>
public class selectedBikeData : MonoBehaviour {
	public static string selectedbike;
	public static bool cameFromLevelCompeter;
}
