using UnityEngine;

public class setupscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// screenname has an empty body, so the scene name is unused.
		screenname(Application.loadedLevelName);
	}
	void screenname(string scenename){
	}

	// Update is called once per frame
	void  Update (){
	}
}
