/*
 * Steps the player sprite through the array with a delay set by the caller, once or looping;
 * timeToSwitch is read on every step, so a new call also changes a running animation's pace.
 */
using UnityEngine;
using System.Collections;

public class RensaTraAnimation : MonoBehaviour {
	private float timeToSwitch;
	public Sprite[] sprites; 
	
	
	
	public void play (float time) {
		timeToSwitch = time;
		StartCoroutine("playAnim");
	}

	public void playLoopAnim (float time) {
		timeToSwitch = time;
		StartCoroutine("playLoopAnim");
	}
	
	public void stop() {
		StopCoroutine("playAnim");
		GetComponent<SpriteRenderer>().sprite = sprites[0];
	}

	/// <summary>
	/// Unlike stop, this leaves the current frame showing.
	/// </summary>
	public void stopLoop() {
		StopCoroutine("playLoopAnim");
	}
	
	IEnumerator playAnim () {
		for (int i=0; i<sprites.Length; i++) {
			yield return new WaitForSeconds(timeToSwitch);
			GetComponent<SpriteRenderer>().sprite = sprites[i];
		}
	}

	IEnumerator playLoopAnim () {
		for (int i=0; i<sprites.Length; i++) {
			yield return new WaitForSeconds(timeToSwitch);
			GetComponent<SpriteRenderer>().sprite = sprites[i];
			if (i == sprites.Length -1) { 
				i=-1; 
			}
		}
	}
}
