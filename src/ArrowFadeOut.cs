/*
 * Fades an arrow sprite and its child to transparent over about twenty frames, then deactivates
 * this object; isFaded is set first so a second trigger cannot start another fade.
 */
using UnityEngine;
using System.Collections;

public class ArrowFadeOut : MonoBehaviour {
	
	public GameObject child;
	public bool isFaded = false;
	
	public void fadeOut(Collider2D other){
		isFaded = true;
		StartCoroutine(fadeOutArrows(other));
	}

	IEnumerator fadeOutArrows(Collider2D other){
		for(float i=1;i>0;i-=0.05f){
			other.gameObject.GetComponent<SpriteRenderer>().color = new Color(i, i, i, i);
			child.GetComponent<SpriteRenderer>().color = new Color(i, i, i, i);
			yield return null;
		}
		other.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		child.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		gameObject.SetActive(false);
	}
}
