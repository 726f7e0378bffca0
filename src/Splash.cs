/*
 * Fades the splash sprite in, holds it, fades it out, then removes the splash and enables the game
 * object; fadeIN starts fadeOut when it finishes.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	public GameObject game;
	
	void Start () {
		StartCoroutine(fadeIN());
	
	}
	
	IEnumerator fadeIN () {
		GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0);
		// Alpha rises 0.01 per frame, so the fade lasts about 100 frames rather than a fixed time.
		for (float i=0; i< 1; i+= 0.01f)
		{
			GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, i);
			yield return null;
		}
		GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		StartCoroutine(fadeOut());
	}
	
	IEnumerator fadeOut () {
		yield return new WaitForSeconds(0.5f);
		GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0);
		for (float i=1; i> 0 ; i-= 0.01f)
		{
			GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, i);
			yield return null;
		}
		// Destroy takes effect at the end of the frame, so the next line still runs.
		Destroy(gameObject);
		game.SetActive(true);
	}
}
