/*
 * Empty component: Start and Update have no body, so it does nothing.
 */
using UnityEngine;

public class Tint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
