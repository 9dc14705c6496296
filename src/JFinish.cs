using UnityEngine;

public class JFinish : MonoBehaviour {
	/// <summary>
	/// The point that JShowDirection's arrow points at.
	/// </summary>
	public Vector3 Target() {
		return transform.position;
	}
}
