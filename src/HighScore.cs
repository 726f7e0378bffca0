/*
 * Animates a spinning dot that drifts from where it spawned toward a randomly chosen line, fading
 * out and destroying itself as it goes. Start picks the target lines and a travel time, and
 * derives a speed from them. Update then spins the dot and moves it along the direction set by its
 * tag ("0" to "3") until it passes its target line. The same speed also sets how fast the dot
 * fades.
 */
using UnityEngine;
using System.Collections;

public class HighScore : MonoBehaviour {

	Vector3 endPosleft;
	Vector3 endPosRight;
	Vector3 endPosTop;
	Vector3 endPosBottom;
	Vector3 thisrotation;
	float rotationStep;
	float time;
	float speed;

	void Start () {
		thisrotation = transform.rotation.eulerAngles;

		// The travel time is between 0.1 and 2.1 seconds.
		time = 0.1f + Random.Range (0f, 1f) * 2;
		Vector3 screenPoint = new Vector3 ();

		screenPoint.y = Screen.height;
		// The left and right targets lie at 30–40% and 70–80% of the screen width. The top and
		// bottom targets lie at 70–80% and 30–40% of the screen height, so the dots move toward
		// the middle band.
		screenPoint.x = Screen.width * 0.3f + Random.Range (0f, 1f) * 0.1f * Screen.width;
		endPosleft = Camera.main.ScreenToWorldPoint (new Vector3 (screenPoint.x, transform.position.y, transform.position.z));

		screenPoint.y = Screen.height;
		screenPoint.x = Screen.width * 0.7f + Random.Range (0f, 1f) * 0.1f * Screen.width;
		endPosRight = Camera.main.ScreenToWorldPoint (new Vector3 (screenPoint.x, transform.position.y, transform.position.z));

		screenPoint.y = Screen.height * 0.7f + Random.Range (0f, 1f) * 0.1f * Screen.height;
		screenPoint.x = Screen.width;
		endPosTop = Camera.main.ScreenToWorldPoint (new Vector3 (transform.position.x, screenPoint.y, transform.position.z));

		screenPoint.y = Screen.height * 0.3f + Random.Range (0f, 1f) * 0.1f * Screen.height;
		screenPoint.x = Screen.width;
		endPosBottom = Camera.main.ScreenToWorldPoint (new Vector3 (transform.position.x, screenPoint.y, transform.position.z));

		if (gameObject.tag == "0") {
			// Speed is distance divided by time, so the dot reaches its target in about `time`
			// seconds. For example, a distance of 4 over 2 seconds gives a speed of 2.
			speed = Vector3.Distance(endPosTop,transform.position) / time;
		}
		if (gameObject.tag == "1") {
			speed = Vector3.Distance(endPosRight,transform.position) / time;
		}
		if (gameObject.tag == "2") {
			speed = Vector3.Distance(endPosBottom,transform.position) / time;
		}
		if (gameObject.tag == "3") {
			speed = Vector3.Distance(endPosleft,transform.position) / time;
		}

		fadeOut ();
	}

	/// <summary>
	/// Each call starts a separate fade coroutine. Start already calls it once.
	/// </summary>
	public void fadeOut() {
		StartCoroutine (fadeOutDot ());
	}

	
	IEnumerator fadeOutDot() {
		float alpha = 1f;
		while (alpha > 0f) {
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (gameObject.GetComponent<SpriteRenderer> ().color.r, gameObject.GetComponent<SpriteRenderer> ().color.g, gameObject.GetComponent<SpriteRenderer> ().color.b, alpha);
			// Alpha falls by 0.2 × speed per second, so the fade lasts 5 / speed seconds. A speed
			// of 2 gives 2.5 seconds. A tag outside "0" to "3" leaves speed at 0, and then the
			// alpha never drops.
			alpha -= speed * Time.deltaTime * .2f;
			yield return null;
		}

		gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
		Destroy (gameObject);
	}

	void Update () {

		// rotationStep keeps growing and is added to the angle every frame, so the dot spins
		// faster and faster.
		rotationStep += Time.deltaTime * 3;

		thisrotation.z += rotationStep;
		transform.rotation = Quaternion.Euler (thisrotation);

		// Each tag moves the dot along a local axis only while it is still short of its target
		// coordinate. Once it passes that coordinate, it stops moving but keeps spinning.
		if (gameObject.tag == "0") {
			if (transform.position.y > endPosTop.y) {
				gameObject.transform.Translate (Vector3.down * speed * Time.deltaTime);
			}
		}
		if (gameObject.tag == "1") {
			if (transform.position.x > endPosRight.x) {
				gameObject.transform.Translate (-Vector3.right * speed * Time.deltaTime);
			}
		}
		if (gameObject.tag == "2") {
			if (transform.position.y < endPosBottom.y) {
				gameObject.transform.Translate (-Vector3.down * speed * Time.deltaTime);
			}
		}
		if (gameObject.tag == "3") {
			if (transform.position.x < endPosleft.x) {
				gameObject.transform.Translate (Vector3.right * speed * Time.deltaTime);
			}
		}
	}


}
