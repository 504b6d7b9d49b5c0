/*
 * A MonoBehaviour whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class AIWaypoints : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
