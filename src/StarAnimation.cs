/*
 * Flies a star out from a message object: the star gets a random size and turn, moves from the
 * message's position to a random nearby point while fading, then is destroyed.
 */
using UnityEngine;
using System.Collections;

public class StarAnimation : MonoBehaviour {

	void Start () {
	
	}
	
	public void playAnim (GameObject motivational) {
		StartCoroutine(starAnimation(motivational));
	}

    //Star Animaation when pop out message disappear
	IEnumerator starAnimation (GameObject motivational) {

		var random = Random.Range(0f, 1.1f);

		// Scale ends up between 0 and 0.55 on each axis.
		var rand = random*0.5f;

		transform.localScale = new Vector2(rand,rand);

		float randRotation = Random.Range(-90f, 90f);

		Vector3 azimut = new Vector3(0f, 0f, randRotation);
		float inTime = 0.75f;

		transform.rotation = Quaternion.identity;
		Quaternion fromAngle = transform.rotation;

		Vector2 fromPos = motivational.transform.position;

		// The offset reaches twice the message sprite's extents, which is its full width or
		// height, around the star's own position.
		Vector2 toPos = new Vector2(transform.position.x + Random.Range(-motivational.GetComponent<SpriteRenderer>().bounds.extents.x*2f, motivational.GetComponent<SpriteRenderer>().bounds.extents.x*2f),
		                            transform.position.y + Random.Range(-motivational.GetComponent<SpriteRenderer>().bounds.extents.y*2f, motivational.GetComponent<SpriteRenderer>().bounds.extents.y*2f));

		Quaternion toAngle = Quaternion.Euler(transform.eulerAngles + azimut);

		// t advances by the frame time divided by 0.75, so the motion lasts about 0.75 seconds; at
		// 60 fps each frame adds about 0.022.
		for (float t=0f; t < 1f; t+=Time.deltaTime/inTime)
		{
			transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
			transform.position = Vector2.Lerp(fromPos, toPos, t);
			transform.GetComponent<SpriteRenderer>().color = new Color(transform.GetComponent<SpriteRenderer>().color.r, transform.GetComponent<SpriteRenderer>().color.g, transform.GetComponent<SpriteRenderer>().color.b, 1 - t);

			yield return null;
		}
		gameObject.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
		Destroy(gameObject);
	}

}
