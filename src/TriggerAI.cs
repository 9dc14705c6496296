/*
 * When a collider tagged "Front_Trigger" enters this trigger, calls OnTriggerS on the
 * WayPointsScript_R of every object in AI_List to start its waypoint movement. Each entry must
 * carry that component; myScript holds the instance that started last.
 */
using UnityEngine;

public class TriggerAI : MonoBehaviour {

	public static TriggerAI myScript;
	public bool Is_Triiger;
	public GameObject[] AI_List;

	// Use this for initialization
	void Start () 
	{
		myScript = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter(Collider Obj)
	{
		if(Obj.tag == "Front_Trigger")
		{
			print("Triggerd:" + Obj.tag);
			TriggerOn();
		}
	}
	
	void TriggerOn()
	{
		for(int i = 0 ; i < AI_List.Length ;i ++)
		{
			AI_List[i].GetComponent<WayPointsScript_R>().OnTriggerS();
		}
		
	}
}
