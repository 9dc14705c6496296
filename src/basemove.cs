/*
 * The first time an object named "front" enters this trigger, iTween raises the object named
 * "base" by 10 units over 3 seconds; the triggered flag keeps this from running again.
 */
using UnityEngine;

public class basemove : MonoBehaviour
{
	GameObject baseobj;
	bool triggered;

	// Use this for initialization

	void Start () 
	{
		baseobj = GameObject.Find ("base");
		triggered = false;
	}

	// Update is called once per frame

	void Update () 
	{
	}

	void OnTriggerEnter(Collider col)
	{
		Debug.Log("tick is triggered" + col.gameObject.name);
		if(col.gameObject.name == "front" && 	!triggered)
		{		
			Debug.Log("tick is triggered");					
			iTween.MoveTo(baseobj, iTween.Hash("y", baseobj.transform.position.y + 10, "time", 3, "delay", 0, "easetype","easeIn"));
			triggered = true;
		}
	}
}
