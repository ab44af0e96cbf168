/*
 * Moves the object toward each waypoint in order and advances when within waypointRadius. At the
 * end it wraps back to the first waypoint, or disables itself unless loop is set. Sets the static
 * tyrestop while heading to the second waypoint, and draws the path as gizmos.
 */
using UnityEngine;
using System.Collections;

public class menucarmove : MonoBehaviour {
	
	 /// <summary>
	 /// Must be assigned and non-empty, since Update indexes it every frame.
	 /// </summary>
	 public Transform[] waypoints;
	
	  public float speed = 2.0f;
	
	  public float waypointRadius = 1f;
	  public bool loop = false;
	
	  private Vector3 currentHeading;
	  private Vector3 targetHeading;
	  private int targetwaypoint;
	  private Transform _transform;
	  private bool isstart;
	/// <summary>
	/// Static, so it is shared by every instance and last written by whichever instance updated
	/// most recently.
	/// </summary>
	public static bool tyrestop;
	
	  // Use this for initialization
	  void Start () {
	  StartCoroutine(wait());
	    _transform = transform;
	
	    targetwaypoint = 0;
	 	tyrestop = false;
		isstart = false;
	  }
	 
	  void Update () {
	if(Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
	    {
	      targetwaypoint++;
	
	      // After the last waypoint, the index wraps to 0. Without loop, the component disables
	      // itself, but this Update still finishes and steps toward waypoint 0.
	      if(targetwaypoint >= waypoints.Length)
	      {
	        targetwaypoint = 0;
	
	        if(!loop)
	        {
	          enabled = false;
	        }
	      }
	    }
	
	    // MoveTowards never overshoots: at speed 2 and 60 fps each step is at most about 0.033
	    // units.
	    _transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);	
	    // Exact vector equality, so it prints on every frame the object sits exactly on the last
	    // waypoint.
	    if(_transform.position==waypoints[waypoints.Length-1].position){
	    print("destination");	
	    }
	    // Example: with three waypoints, tyrestop is true only while index 1 is the target.
	    if(targetwaypoint==1){
		tyrestop=true;
			}
		else{
		tyrestop=false;
			}
		
	
	    }
	
	  void OnDrawGizmos()
	  {
	    if (waypoints == null)
	    {
	      return;
	    }
	
	    // The path is drawn open: no line joins the last waypoint back to the first.
	    for(int i = 0; i < waypoints.Length; i++)
	    {
	      Gizmos.color = new Color(.9f, 0, 0, .3f);
	      Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
	      Gizmos.color = Color.red;
	      Vector3 currentWaypoint = waypoints[i].position;
	      if(i > 0)
	      {
	        Vector3 previousWaypoint = waypoints[i - 1].position;
	        Gizmos.DrawLine(previousWaypoint, currentWaypoint);
	      }
	    }
	  }
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.0f);
		isstart=true;
	}
}
