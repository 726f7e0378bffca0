/*
 * Jolts the camera this is attached to sideways for a moment, then puts it back.
 */
using UnityEngine;
using System.Collections;

public class Shake : MonoBehaviour {

	private Vector3 camInitialPos;
	private Vector3 camFinalPos;
	public void shakeMe()
	{
		if(transform.position != camFinalPos)
			camInitialPos = transform.position;
		StartCoroutine(shake(0.1f));
	}
	
	IEnumerator shake(float wait)
	{
		int rand = Random.Range(0,2);
		if(rand == 0)
		{
			// The target is an absolute position, x ±0.1, y 0, z -10, not an offset from the
			// current position.
			camFinalPos = new Vector3(-0.1f,0,-10);
		}
		if(rand == 1)
		{
			camFinalPos = new Vector3(0.1f,0,-10);
		}
		transform.position = camFinalPos;
		yield return new WaitForSeconds(wait);
		transform.position = camInitialPos;
	}

	void Update () 
	{
	
	}
}
