/*
 * Drives an opponent car along the child transforms returned by RacingManager by writing
 * CarControl inputs every frame. GameStart loads the waypoints and holds the car braked.
 * RacingStart releases it, using the level's handicap as full throttle. If the car stays within
 * ResetDistanceTreshold of one spot for longer than ResetTimeout, it is moved back onto the
 * segment between the previous and current waypoints.
 */
using UnityEngine;

public class RacingAI : IGameListener 
{
	CarControl cc;

	float blockedTime = 0;
	Vector3 blockedPosition = Vector3.zero;
	bool stop = true;

	[HideInInspector]
	public Transform waypoints;
	
	[HideInInspector]
	public Transform curr;
	[HideInInspector]
	public int current;

	float speed = 1f; 

	public override void GameStart() 
	{
		stop = true;
		current = 0;
		cc = GetComponent<CarControl>();
		waypoints = RacingManager.Instance.GetOponentWaypoints();
		curr = waypoints.GetChild(current);

		CarDamage dam = GetComponent<CarDamage>();
		if( dam != null ) dam.DoBounce();
	}

	public override void GameRestart()
	{
		GameStart();
	}

	public override void GameStopped()
	{
		stop = true;
	}

	public void RacingStart()
	{
		stop = false;
		speed = ALRORIOSingleton<P_Levels>.I.GetCurrentLevelData().RacingOponentHandicap;
	}
	
	void Update () 
	{	
		// Update does nothing until GameStart has fetched CarControl.
		if(cc == null) return;
		if(stop)
		{
			cc.brakeMax = 1f;
			cc.handbrakeInput = 1f; 
			cc.motorInput = 0;
			return;
		}

		cc.handbrakeInput = 0f;
		cc.brakeInput = 0;	

		Vector3 distance = (curr.position - transform.position);
		// Within 6 units the target moves to the next child and wraps to the first child after the
		// last; motorInput keeps its previous value that frame. At 10 units the car runs at half
		// throttle, and beyond 15 units at full throttle.
		if (distance.magnitude < 6f) 
		{
			current++;
			if(current >= waypoints.childCount) current = 0;
			curr = waypoints.GetChild(current);
		}else if (distance.magnitude < 15f)
			cc.motorInput = speed/2;
		else 
		{
			cc.brakeInput = 0;
			cc.motorInput = speed;
		}

		var relativeVector = transform.InverseTransformPoint(curr.position);
		// Gives the signed angle in degrees from the car's forward axis to the target. Dividing by
		// 55 maps 27.5 degrees to the right to a steer of 0.5; angles beyond 55 degrees exceed 1.
		float new_steer = (Mathf.Atan2(relativeVector.x, relativeVector.z) * Mathf.Rad2Deg);
		cc.steerInput = (new_steer/55);

		float distanceFromBlocked = Vector3.Distance( blockedPosition, transform.position );
		if( distanceFromBlocked <= RacingManager.Instance.ResetDistanceTreshold )
		{
			blockedTime += Time.deltaTime;
			if( blockedTime > RacingManager.Instance.ResetTimeout ) //put car on last waypoint
			{
				float waypointDistance = Vector3.Distance( curr.position, transform.position );
				Transform prevWaypoint = current == 0 ? waypoints.GetChild( waypoints.childCount - 1 ) : waypoints.GetChild( current - 1 );
				float distanceBewtweenWaypoints = Vector3.Distance( curr.position, prevWaypoint.position );
				// The fraction is the distance to the current waypoint over the waypoint gap.
				// Being 5 units away with waypoints 20 apart puts the car 25% of the way from the
				// current waypoint toward the previous one. Lerp clamps fractions above 1 to the
				// previous waypoint.
				transform.position = Vector3.Lerp( curr.position, prevWaypoint.position, waypointDistance/distanceBewtweenWaypoints );
				transform.LookAt( curr.position );
				// Restarts the stuck timer from the new spot, so the car is not moved again on the
				// next frame.
				blockedPosition = transform.position;
				blockedTime = 0;
			}
		}else
		{
			blockedPosition = transform.position;
			blockedTime = 0;
		}
	}


	void OnTriggerEnter( Collider other ) 
	{
		// Triggers carrying RacingPlayerWaypoint are ignored; every other trigger entry is
		// reported as a lap for this opponent.
		if(other.gameObject.GetComponent<RacingPlayerWaypoint>()!=null) return;
		RacingManager.Instance.OponentLap( this );
	}
}
