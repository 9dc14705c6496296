using UnityEngine;
using System.Collections;

/// <summary>
/// Moves a character along waypoints. Advancing starts after a zero-second wait, which resumes on a
/// later frame.
/// </summary>
public class wpchar : MonoBehaviour
{

	public Transform[] waypoints;					// Array of waypoints
	public float waypointRadius = 1.0f;				// Waypoint radius
	public float speed = 2.0f;						// Speed

	public bool loop;								// True to loop

	private Vector3 currentHeading;					// Current heading
	private Vector3 targetHeading;					// Target heading

	private int targetwaypoint;						// Current target waypoint
	private Transform _transform;
		private bool isstart;
	void Start()
	{
		// Cache your transform
      StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		isstart=false;
	}


	void  Update (){
		// Do we have a waypoint target?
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
 // Movement runs from the first frame and is not gated by isstart.
 _transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
       // Arriving at waypoints[1] sets the target to 2 and deactivates the object. Zeroing speed
       // keeps it still if it is reactivated.
       if(targetwaypoint==2){
        gameObject.SetActive(false);
         speed=0;
       }else{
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
       yield return new WaitForSeconds(0f);
        isstart=true;
   }
}
