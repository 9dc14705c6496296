using UnityEngine;

namespace MelviMex {
	/// <summary>
	/// On "bgFadeObj": a full-screen GUITexture, clear until FadeOut fades it in before a scene change.
	/// </summary>
	public class BgFade : MonoBehaviour {
		void Start () {
			guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			Color c = guiTexture.color;
			c.a = 0;
			guiTexture.color = c;
		}

		public void FadeOut () {
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "linear"));
		}
	}
}
