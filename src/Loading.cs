using UnityEngine;

/// <summary>
/// The Loading scene's script: loads the scene named by levelName, which is set before "Loading"
/// loads.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
