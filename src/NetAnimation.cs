/*
 * Swaps net sprites every 0.05 seconds, either in one pass through the array or in a loop that
 * stop ends by showing sprite 0.
 */
using UnityEngine;
using System.Collections;

public class NetAnimation : MonoBehaviour {

	public Sprite[] sprites; 
	

	
	public void NetAnim() {
		
		StartCoroutine("playAnim");
	}
	
	public void stopAnim() {
		
		StopCoroutine("playAnim");
		StartCoroutine("playAnim");
	}

	public void play () {
		StartCoroutine("loopAnim");
	}

	public void stop () {
		StopCoroutine ("loopAnim");
		GetComponent<SpriteRenderer>().sprite = sprites[0];
	}
	
	IEnumerator playAnim () {
		for (int i=0; i<sprites.Length; i++) {
			yield return new WaitForSeconds(0.05f);
			GetComponent<SpriteRenderer>().sprite = sprites[i];
		}
	}

	IEnumerator loopAnim () {
		for (int i=0; i<sprites.Length; i++) {
			yield return new WaitForSeconds(0.05f);
			GetComponent<SpriteRenderer>().sprite = sprites[i];
			// Resetting to -1 is followed by i++, so every pass starts again at sprite 0.
			if (i == sprites.Length -1) { 
				i=-1; 
			}
		}
	}
}
