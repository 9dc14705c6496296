using UnityEngine;

/// <summary>
/// Twin of backcheck for the bus's "front" collider: holds this object's name while the last thing to
/// enter was "front", else empty.
/// </summary>
public class frontcheck : MonoBehaviour {
	public static string isfront;

	void Start () {
		isfront = "";
	}

	void OnTriggerEnter(Collider col) {
		isfront = col.gameObject.name == "front" ? gameObject.name : "";
	}
}
