using UnityEngine;

/// <summary>
/// On-screen steering wheel. A touch that starts on the wheel turns it as it moves round the centre;
/// wheelAngle is the turn in degrees, as atan2 counts it, so clockwise is negative. Let go, it
/// returns to 0.
/// </summary>
public class steerworking : MonoBehaviour {
	public static float wheelAngle;
	private int finger = -1;
	private float startAngle;

	void Start () {
		wheelAngle = 0;
	}

	void Update () {
		Rect wheel = guiTexture.GetScreenRect();
		bool held = false;
		foreach (Touch touch in Input.touches) {
			if (finger < 0 && touch.phase == TouchPhase.Began && wheel.Contains(touch.position)) {
				finger = touch.fingerId;
				startAngle = AngleOf(touch.position, wheel.center);
			}
			if (touch.fingerId == finger && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
				wheelAngle = Mathf.DeltaAngle(startAngle, AngleOf(touch.position, wheel.center));
				held = true;
			}
		}
		if (!held) {
			finger = -1;
			wheelAngle = 0;
		}
	}

	float AngleOf (Vector2 position, Vector2 centre) {
		return Mathf.Atan2(position.y - centre.y, position.x - centre.x) * Mathf.Rad2Deg;
	}
}
