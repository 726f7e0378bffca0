/*
 * Animates a tutorial hand, or the object named "ballShadow", for each swipe direction. It does
 * this by polling the flags on the "Game" object every frame. When a direction's flag becomes
 * true, the hand is positioned and rotated once, while the ball shadow is reset and starts
 * blinking and fading. A set of bools keeps each one-time setup from repeating. While that
 * direction's tutorial sprite is enabled, the hand slides toward the screen edge, and it is hidden
 * otherwise. Leaving the screen sends it back toward the centre, and the object destroys itself
 * once goodLuckShown is set.
 */
using UnityEngine;
using System.Collections;

public class HandAnimation : MonoBehaviour {

	bool SetHandPosUp;
	bool SetHandPosRight;
	bool SetHandPosDown;
	bool SetHandPosLeft;

	bool SetBallPosUp;
	bool SetBallPosRight;
	bool SetBallPosDown;
	bool SetballPosLeft;

	float handSpeedVertical;
	float handSpeedHorizontal;

	/// <summary>
	/// Both speeds equal the world distance from the screen centre to an edge, so a hand crosses
	/// from the centre to an edge in about one second. For example, with a vertical half-height of
	/// 5 units, handSpeedVertical is 5 units per second.
	/// </summary>
	void Start () {
		transform.position = new Vector3 (0, 0, transform.position.z);
		handSpeedVertical = Vector2.Distance (Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width / 2, Screen.height)), Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2)));
		handSpeedHorizontal = Vector2.Distance (Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width , Screen.height / 2)), Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2)));
	}
	
	// Update is called once per frame
	void Update () {
		// The flags are checked independently, so if several are true in one frame, each of their
		// blocks runs.
		if (GameObject.Find ("Game") != null && GameObject.Find ("Game").GetComponent<Game> ().shootedUp) {

			if (SetHandPosUp != true && gameObject.name != "ballShadow") {
				// The hand is shifted left by half its sprite width and turned -90 degrees about z
				// before it travels upward.
				transform.position = new Vector3 ((transform.position.x - GetComponent<SpriteRenderer> ().sprite.bounds.extents.x), transform.position.y, transform.position.z);
				transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, -90));
				SetHandPosUp = true;
			}

			if (SetBallPosUp != true && gameObject.name == "ballShadow") {
				transform.position = new Vector3 (0, 0, transform.position.z);
				StartCoroutine (ballBlink ());
				StartCoroutine (fadeOut());
				SetBallPosUp = true;
			}

			// The hand moves and is visible only while the matching tutorial sprite is enabled.
			// Hiding that sprite hides the hand without resetting its position.
			if (GameObject.Find ("tutorialTop").GetComponent<SpriteRenderer> ().enabled) {
				transform.Translate (Vector3.up * Time.deltaTime * handSpeedVertical);
				GetComponent<SpriteRenderer> ().enabled = true;
			} else {
				GetComponent<SpriteRenderer> ().enabled = false;
			}
		}
		
		if (GameObject.Find ("Game") != null && GameObject.Find ("Game").GetComponent<Game> ().shootedRight) {
			
			if (SetHandPosRight != true && gameObject.name != "ballShadow") {
				// For horizontal swipes, the hand starts at x 0, half its sprite height below the
				// origin, with no rotation.
				transform.position = new Vector3 (0, (Vector3.zero.y - GetComponent<SpriteRenderer> ().sprite.bounds.extents.y), transform.position.z);
				transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				SetHandPosRight = true;
			}

			if (SetBallPosRight != true && gameObject.name == "ballShadow") {	
				// The ball shadow starts 0.3 units left of the origin for a right swipe, and 0.3
				// units below it for a down swipe.
				transform.position = new Vector3 (-0.3f, 0, transform.position.z);
				StartCoroutine (ballBlink ());
				StartCoroutine(fadeOut());
				SetBallPosRight = true;
			}
			
			if (GameObject.Find ("tutorialRight") != null && GameObject.Find ("tutorialRight").GetComponent<SpriteRenderer> ().enabled) {
				transform.Translate (Vector3.right * Time.deltaTime * handSpeedHorizontal);
				GetComponent<SpriteRenderer> ().enabled = true;
			} else {
				GetComponent<SpriteRenderer> ().enabled = false;
			}
		}
		
		if (GameObject.Find ("Game") != null && GameObject.Find ("Game").GetComponent<Game> ().shootedDown) {
			
			if (SetHandPosDown != true && gameObject.name != "ballShadow") {
				transform.position = new Vector3 ((Vector3.zero.x - GetComponent<SpriteRenderer> ().sprite.bounds.extents.x), transform.position.y, transform.position.z);
				transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, -90));
				SetHandPosDown = true;
			}

			if (SetHandPosDown != true && gameObject.name == "ballShadow") {
				transform.position = new Vector3 (0f, -0.3f, transform.position.z);
				StartCoroutine (ballBlink ());
				StartCoroutine(fadeOut());
				SetHandPosDown = true;
			}
			
			if (GameObject.Find ("tutorialDown") != null && GameObject.Find ("tutorialDown").GetComponent<SpriteRenderer> ().enabled) {
				// Translate uses local axes, so the direction here comes from the rotation set
				// when the hand was first positioned.
				transform.Translate (-Vector3.up * Time.deltaTime * handSpeedVertical);
				GetComponent<SpriteRenderer> ().enabled = true;
			} else {
				GetComponent<SpriteRenderer> ().enabled = false;
			}
		}

		if (GameObject.Find ("Game") != null && GameObject.Find ("Game").GetComponent<Game> ().shootedLeft) {
			
			if (SetHandPosLeft != true && gameObject.name != "ballShadow") {
				transform.position = new Vector3 (0, (Vector3.zero.y - GetComponent<SpriteRenderer> ().sprite.bounds.extents.y), transform.position.z);
				transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 360.0f));
				SetHandPosLeft = true;
			}

			if (SetballPosLeft != true && gameObject.name == "ballShadow") {
				transform.position = new Vector3 (0, 0, transform.position.z);
				StartCoroutine (ballBlink ());
				StartCoroutine(fadeOut());
				SetballPosLeft = true;
			}
			
			if (GameObject.Find ("tutorialLeft").GetComponent<SpriteRenderer> ().enabled) {
				transform.Translate (-Vector3.right * Time.deltaTime * handSpeedHorizontal);
				GetComponent<SpriteRenderer> ().enabled = true;
			} else {
				GetComponent<SpriteRenderer> ().enabled = false;
			}
		}
		
		// These four checks compare against the world coordinates of the screen edges. A hand that
		// goes past an edge is returned to 0 on that axis only, while the ball shadow is returned
		// to the origin and its blink and fade start again.
		if (transform.position.y > Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0f)).y) {
			if(gameObject.name != "ballShadow") {
				transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
			} else {
				transform.position = new Vector3 (0, 0 , transform.position.z);
				StartCoroutine(ballBlink());
				StartCoroutine(fadeOut());
			}
		}
		
		if (transform.position.x > Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0f)).x) {
			if(gameObject.name != "ballShadow") {
				transform.position = new Vector3 (0, transform.position.y, transform.position.z);
			} else {
				transform.position = new Vector3 (0, 0 , transform.position.z);
				StartCoroutine(ballBlink());
				StartCoroutine(fadeOut());
			}
		}
		
		if (transform.position.y < Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0f, 0f)).y) {
			if(gameObject.name != "ballShadow") {
				transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
			} else {
				transform.position = new Vector3 (0, 0 , transform.position.z);
				StartCoroutine(ballBlink());
				StartCoroutine(fadeOut());
			}
		}
		
		if (transform.position.x < Camera.main.ScreenToWorldPoint (new Vector3 (0f, Screen.height, 0f)).x) {
			if(gameObject.name != "ballShadow") {
				transform.position = new Vector3 (0, transform.position.y, transform.position.z);
			} else {
				transform.position = new Vector3 (0, 0 , transform.position.z);
				StartCoroutine(ballBlink());
				StartCoroutine(fadeOut());
			}
		}

		// Once the "good luck" stage is shown, the tutorial object removes itself.
		if (GameObject.Find ("Game") != null && GameObject.Find ("Game").GetComponent<Game> ().goodLuckShown) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Blinks ten times at half-second steps, alternating between fully transparent and opaque
	/// white. This takes about five seconds and ends on white.
	/// </summary>
	IEnumerator ballBlink() {
		for (int i = 0; i < 10; i++) {
			if (i % 2 == 0) {
				gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
			} else {
				gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			}
			yield return new WaitForSeconds(.5f);
		}
	}

	/// <summary>
	/// Waits a fixed number of frames, not seconds: 1.0 to 2.85 in 0.01 steps is 185 frames. After
	/// that it makes the sprite fully transparent.
	/// </summary>
	IEnumerator fadeOut() {
		float time = 1f;
		while (time < 2.85f) {
			time += .01f;
			yield return null;
		}


		GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
	}

}
