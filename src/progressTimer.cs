/*
 * Ramps the material's _Cutoff from 0 to nearly 0.99 every ten seconds.
 */
using UnityEngine;

public class progressTimer : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		float cutoff = Time.timeSinceLevelLoad % 10 / 10.1f;
		gameObject.renderer.material.SetFloat("_Cutoff", cutoff);

	}
}
