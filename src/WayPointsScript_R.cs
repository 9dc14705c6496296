/*
 * Moves its object along the waypoints array at speed units per second. Start disables the
 * component, so Update does nothing until OnTriggerS enables it. On reaching the last waypoint the
 * target wraps to 0, and without loop the component disables itself. OnDrawGizmos marks each
 * waypoint's radius and joins them with lines in the editor.
 */
using UnityEngine;
using System.Collections;

public class WayPointsScript_R : MonoBehaviour
{
	public static WayPointsScript_R myScript;

	public Transform[] waypoints;
	

	public float waypointRadius = 1;
	public float speed = 2;
	public bool loop;
	
	Vector3 currentHeading;
	Vector3 targetHeading;
	int targetwaypoint;
	Transform _transform;
	bool isstart;
	// Use this for initialization
	void Start ()
	{
		myScript = this;
		enabled = false;
		StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		tyrestop = false;
		isstart = false;
	}
	
	public void OnTriggerS()
	{
		enabled = true;
		print("OnTriggerS:" +name);
	}
	
	
	void Update ()
	{
		// Arrival is checked before moving; with a radius of 1, being 0.8 units away already
		// counts as reached, and the target advances.
		if(Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
		{
			targetwaypoint++;
			if(targetwaypoint >= waypoints.Length)
			{
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
		}
		// MoveTowards never overshoots; at speed 2 and a 0.02 s frame, the step is 0.04 units.
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position,Time.deltaTime * speed);
		if(_transform.position == waypoints[waypoints.Length-1].position)
		{
			print("destination");
		}
	}

	void OnDrawGizmos()
	{
		if(waypoints == null)
			return;
		
		for(int i = 0 ; i < waypoints.Length ;i++)
		{
			Gizmos.color = new Color(0.9f, 0f, 0f, 0.3f);			//for visuals 
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.grey;
			Vector3 lastpos = waypoints[i].position;
			if(i>0)
			{
				Vector3 prevpos = waypoints[i-1].position;
				Gizmos.DrawLine(prevpos, lastpos);
			}
		}
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(0);
		isstart = true;
	}
	public static bool tyrestop;
}
