/*
 * Walks an object through a waypoint list once waittime seconds have passed, advancing to the next
 * point whenever it is within waypointRadius. Only objects with certain names move. Each bus needs
 * its static trigger flag raised, while the two flight objects always move and switch themselves
 * off near the end of their path. Start lowers all four bus flags.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour
{

	public Transform[] waypoints;					// Array of waypoints
    public int waittime;
	public bool loop;								// True to loop

	private Vector3 currentHeading;					// Current heading
	private Vector3 targetHeading;					// Target heading

	private int targetwaypoint;						// Current target waypoint
	private Transform _transform;
		private bool isstart;
	public float waypointRadius = 1.0f;				// Waypoint radius
    public float speed = 2.0f;
    /// <summary>
    /// These are static, so every instance shares them; each instance's Start clears all four.
    /// </summary>
    public static bool bus1trigger;
    public static bool bus2trigger;
    public static bool bus3trigger;
    public static bool bus4trigger;
	void Start()
	{
		// Cache your transform
         StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		isstart=false;
      bus1trigger=false;
      bus2trigger=false;
      bus3trigger=false;
      bus4trigger=false;
	}


	void  Update (){
	 // Requires a non-empty array; the index wraps to 0 after the last point.
	 if (isstart && (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius))
		{
			targetwaypoint++;
			// Have we reached the end of our waypoint array?
			if (targetwaypoint >= waypoints.Length)
			{
				targetwaypoint = 0;

				// If we don't want to loop then disable script once we end
				if (!loop)
				{
					this.enabled = false;
				}
			}
		}

    	if((transform.name=="obstaclebus1" && bus1trigger) || (transform.name=="obstaclebus2" && bus2trigger) || (transform.name=="obstaclebus3" && bus3trigger) || (transform.name=="obstaclebus4" && bus4trigger)||(transform.name=="flyingflight" || transform.name=="Airflight")){
        _transform.position = Vector3.MoveTowards(_transform.position,waypoints[targetwaypoint].position, (Time.deltaTime * speed)); }
          // Unity's Vector3 == is approximate, and MoveTowards lands exactly on the target once it
          // is within one step.
          if(_transform.position==(waypoints[waypoints.Length-1].position)){
          if(transform.name=="flyingflight" || transform.name=="Airflight"){
           gameObject.SetActive(false); }
          }
        if(transform.name=="flyingflight" || transform.name=="Airflight"){
          // With four or more waypoints, 3 appears right after waypoint 2 is reached; with exactly
          // three, the index wraps to 0 in the same Update, so this check never fires.
          if(targetwaypoint==3){
          gameObject.SetActive(false);
          }
        }

	}

	public void OnDrawGizmos()
	{
		if (waypoints == null) { return; }

		for (int i = 0; i < waypoints.Length; i++)
		{
			Gizmos.color = new Color(0.9f, 0f, 0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);

			// Great lines only if we can
			Gizmos.color = Color.red;
			Vector3 currentMarker = waypoints[i].position;
			if (i > 0)
			{
				Vector3 previousMarker = waypoints[i - 1].position;
				Gizmos.DrawLine(previousMarker, currentMarker);
			}
		}
	}
   private IEnumerator wait()
   {
       yield return new WaitForSeconds(waittime);
        isstart=true;
   }
}
