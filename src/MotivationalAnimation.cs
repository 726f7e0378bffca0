/*
 * Pops up a motivational sprite, with an optional score object passed in, by scaling and tilting
 * it in, blinking it and then hiding it. The score object is kept in a field shared by the
 * coroutine and StopAnim, and it is destroyed at the end.
 */
using UnityEngine;
using System.Collections;

public class MotivationalAnimation : MonoBehaviour 
{
	GameObject point;
	void Start () 
	{
		GetComponent<SpriteRenderer>().color = new Color(0, 0,0, 0);
	}

	public void playAnim(GameObject points)
	{
		point = points;
		// Started by its string name so StopAnim can stop it with the same string.
		StartCoroutine("motivationalAnimation");
	}

	public void StopAnim()
	{
		StopCoroutine("motivationalAnimation");
		Destroy(point);
	}

	//for debugging
	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			StopAnim();
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}



	IEnumerator motivationalAnimation () 
	{
		float randRotation = Random.Range(-15f, 15f);

		Vector3 byAngles = new Vector3(0, 0, randRotation);

		
		float inTime = 0.65f;
		transform.rotation = Quaternion.identity;
		Quaternion fromAngle = transform.rotation;
		Quaternion toAngle = Quaternion.Euler(transform.eulerAngles + byAngles); 
		// Runs for about 0.65 s. Each frame t grows by frame time divided by inTime, scaling the
		// sprite from 0.1 to 0.75 and turning it towards a random tilt of up to 15 degrees either
		// way.
		for(float t = 0; t < 1; t+= Time.deltaTime/inTime)
		{
			transform.rotation = Quaternion.Lerp(fromAngle, toAngle,t);
			transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,1),new Vector3(0.75f,0.75f,1), t);
			if(point!=null)
			{
				point.transform.rotation = Quaternion.Lerp(fromAngle, toAngle,t);
				point.transform.localScale = Vector3.Lerp(new Vector3(0.1f,0.1f,1),new Vector3(0.75f,0.75f,1), t);
			}
			yield return null;
		}
		// Ten 0.1 s steps alternate between transparent black and opaque white, so the sprite
		// flashes five times over about a second.
		for(int i=0;i<10;i++)
		{
			if(i%2 == 0)
			{
				GetComponent<SpriteRenderer>().color =new Color(0, 0,0, 0);
				if(point!=null)
				{
					point.GetComponent<SpriteRenderer>().color =new Color(0, 0,0, 0);
				}
			}
			else
			{
				GetComponent<SpriteRenderer>().color =new Color(1, 1,1, 1);
				if(point!=null)
				{
					point.GetComponent<SpriteRenderer>().color = new Color(1, 1,1, 1);
				}
			}
			yield return new WaitForSeconds(0.1f);
			
		}
		GetComponent<SpriteRenderer>().color =new Color(0, 0,0, 0);
		if(point!=null)
		{
			Destroy(point);
		}

	}
}
