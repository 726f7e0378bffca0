/*
 * Plays a short crowd animation: each call runs four cycles of sprites 1, 2, 3 and 0 at 0.05
 * seconds per frame, 0.8 seconds in all, ending on sprite 0, so sprites needs four entries.
 */
using UnityEngine;
using System.Collections;

public class CrowdAnimation : MonoBehaviour {

	public Sprite[] sprites; 



	public void crowd1Anim() {

		StartCoroutine("playAnim");
	}

	public void stopAnim() {

		StopCoroutine("playAnim");
		StartCoroutine("playAnim");
	}

	IEnumerator playAnim () {
		for (int i=0; i<4; i++) {
			yield return new WaitForSeconds(0.05f);
			GetComponent<SpriteRenderer>().sprite = sprites[1];
			yield return new WaitForSeconds(0.05f);
			GetComponent<SpriteRenderer>().sprite = sprites[2];
			yield return new WaitForSeconds(0.05f);
			GetComponent<SpriteRenderer>().sprite = sprites[3];
			yield return new WaitForSeconds(0.05f);
			GetComponent<SpriteRenderer>().sprite = sprites[0];

		}
	}

}
