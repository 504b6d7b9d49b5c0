/*
 * A MonoBehaviour whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class RacingWayPoint : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
