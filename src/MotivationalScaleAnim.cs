/*
 * Plays a pulse or fade animation whenever this object's sprite becomes visible, found by checking
 * the SpriteRenderer every frame. An object named goodluck fades out once and then starts the
 * match: whistle, chanting after a delay, the progress timer and the pause button. Every other
 * object pulses its scale.
 */
using UnityEngine;
using System.Collections;

public class MotivationalScaleAnim : MonoBehaviour 
{
	private bool oncePlayed;
	private bool goodluckOncePlayed;
	void Start()
	{

	}
	void Update()
	{
		if(GetComponent<SpriteRenderer>().enabled && !oncePlayed && gameObject.name!="goodluck")
		{
			// scaleAnim clears this flag when it ends, so the pulse repeats for as long as the
			// renderer stays enabled.
			oncePlayed = true;
			
			StartCoroutine("scaleAnim");
		}
		if(GetComponent<SpriteRenderer>().enabled && gameObject.name=="goodluck" && !goodluckOncePlayed)
		{
			goodluckOncePlayed = true;
			
			StartCoroutine("fadeOut");
			
		}
	}

	IEnumerator fadeOut()
	{
		float k = 1;
		// Scale grows from 1 to 2 while colour and alpha fall from 1 to 0, both at 0.5 per second,
		// so the fade lasts about two seconds.
		for(float i=1;i<2;)
		{
			transform.localScale = new Vector3(i, i,transform.localScale.z);
			GetComponent<SpriteRenderer>().color = new Color(k, k,k,k);
			i = i + Time.deltaTime*0.5f;
			k = k - Time.deltaTime*0.5f;
			yield return null;
		}
		if(gameObject.name == "goodluck")
		{
			GameObject.Find("soundManager").SendMessage("aWhistlePlay");	
			StartCoroutine(playChanting());
			GameObject.Find("Game").GetComponent<Game>().goodLuckShown = true;
			GameObject.Find("Game").GetComponent<Game>().SendMessage("resetSwitch");
			GameObject.Find("progress").GetComponent<CircularProgress>().StartCircularProgress(Controls.gameTimer);
			GameObject.Find("pause").GetComponent<SpriteRenderer>().enabled  = true;
			GameObject.Find("pause").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("Game").GetComponent<Controls>().goodLuckIsRemoved = true;
		}
	}

	IEnumerator playChanting()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("soundManager").SendMessage("aChantingPlay");	
	}

	public void stopAnim()
	{
		StopCoroutine("scaleAnim");
		oncePlayed = false;
		GetComponent<SpriteRenderer>().enabled = false;
	}

	IEnumerator scaleAnim()
	{
		// Six half-cycles alternate between growing from 1 to 1.25 and shrinking back, at one unit
		// per second. Each takes about 0.25 s, about 1.5 s in all.
		for(int j=0; j<6; j++)
		{
			if(j % 2 == 0)
			{
				for(float i=1;i<1.25f;)
				{
					transform.localScale = new Vector3(i, i,transform.localScale.z);
					i = i + Time.deltaTime;
					yield return null;
				}
			}
			else
			{
				for(float i=1.25f;i>1;)
				{
					transform.localScale = new Vector3(i, i,transform.localScale.z);
					i = i - Time.deltaTime;
					yield return null;
				}
			}
		}
		oncePlayed = false;
	}
}
