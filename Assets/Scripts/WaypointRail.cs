/*
 * Moves the object back and forth along the RailWaypoint-tagged objects in name order. Start waits
 * compositionDelay, sorts the waypoints and loops MoveObject, which glides from pointA to pointB
 * over speed seconds, then steps currentWp, flips forward at the ends and picks the next pointB.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaypointRail : MonoBehaviour {
	/// <summary>Create GameObject array for list of TrainWaypoints.</summary>
	public GameObject[] waypoints;
	
	public int currentWp;
	
	public bool forward;
	
	public int stationTime;
	
	public Vector3 pointA;
	public Vector3 pointB;
	
	public float speed;
	
	/// <summary>Amount of time before the WaypointRail starts moving after Scene load.</summary>
	public float compositionDelay;
	
	public IEnumerator Start() {
  		currentWp = 1;
  		forward = true;
  		stationTime = 5;
  		yield return new WaitForSeconds(compositionDelay);
  		waypoints = GameObject.FindGameObjectsWithTag("RailWaypoint");
 		// Sorted by name string, so numbers in names need equal width: Wp10 comes before Wp2.
 		System.Array.Sort(waypoints, delegate(GameObject g1, GameObject g2) {return g1.name.CompareTo(g2.name);});
  		transform.position = waypoints[0].transform.position;
  		transform.rotation = waypoints[0].transform.rotation;
  		pointA = transform.position;
  		pointB = waypoints[1].transform.position;
  		if (currentWp == (waypoints.Length-1)) {forward = false;}
  		while(true) {
   			yield return StartCoroutine(MoveObject(transform, pointA, pointB, speed));
		}
	}
 	public IEnumerator MoveObject(Transform thisTransform,
	 Vector3 startPos, Vector3 endPos, float time) {
  		var i = 0.0f;
  		var rate = 1.0f / time;
  		while (i < 1.0f) {
   			i += Time.deltaTime * rate;
   			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
   			yield return null;
  		}
  		if (forward == true) {
   			currentWp += 1;
   			transform.rotation = waypoints[currentWp-1].transform.rotation;
  		}
  		if (forward == false) {
   			currentWp -= 1;
   			transform.rotation = waypoints[currentWp].transform.rotation;
  		}
  		// After the update, currentWp is the next target. With three waypoints, reaching waypoint
  		// 1 going forward sets it to 2, which equals Length-1, so direction flips and the rail
  		// waits stationTime seconds before heading to waypoint 2.
  		if (currentWp == 0) {
   			forward = true;
   			yield return new WaitForSeconds(stationTime);
  		}
  		if (currentWp == (waypoints.Length-1)) {
   			forward = false;
   			yield return new WaitForSeconds(stationTime);
  		}
  		pointA = pointB;
  		pointB = waypoints[currentWp].transform.position;
 	}
}
