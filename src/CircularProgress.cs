/*
 * Raises the material's _Cutoff from 0 to 1 over the given seconds, then sends gameOver to Game.
 * The coroutine is started by name so StopCoroutine("RadialProgress") can cancel it.
 */
using UnityEngine;
using System.Collections;

public class CircularProgress : MonoBehaviour {

	float _time;

	public void StartCircularProgress(float timeToComplete){

		_time = timeToComplete;

		StartCoroutine("RadialProgress");
	}

	IEnumerator RadialProgress(){

		float i = 0;


		while(i < 1){

			i += Time.deltaTime/_time;

			gameObject.renderer.material.SetFloat("_Cutoff", i);

			yield return 0;
		}

		GameObject.Find("Game").SendMessage("gameOver");

	}
}
