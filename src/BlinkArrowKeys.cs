/*
 * Swaps the sprite between up and down every 0.2 seconds, starting 0.2 seconds after Start, so the
 * arrow keys blink.
 */
using UnityEngine;

public class BlinkArrowKeys : MonoBehaviour {

	public Sprite up;
	public Sprite down;
	bool isUp = true;

	void Start () {
		InvokeRepeating("blink", 0.2f, 0.2f);
	}

	void blink(){
		if(!isUp){
			isUp = true;
			gameObject.GetComponent<SpriteRenderer>().sprite = up;
		}
		else if(isUp){
			isUp = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = down;
		}
	}

}
