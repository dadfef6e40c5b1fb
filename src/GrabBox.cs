/*
 * Counts one hit on Grab whenever an object named GrabTrail enters this trigger.
 */
using UnityEngine;

public class GrabBox : MonoBehaviour {
	public Grab c_grab;
	
	void OnTriggerEnter(Collider other){
		if(other.name.Equals("GrabTrail")){
			c_grab.collied();
		}
	}
}
