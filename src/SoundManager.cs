/*
 * Plays and stops the game's music and effects from assigned audio sources, starting menu music at
 * Start; private handlers are called by name, as playChant does with SendMessage.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	public AudioSource mainmenu;
	public AudioSource fail;
	public AudioSource goal1;
	public AudioSource goal2;
	public AudioSource kick;
	public AudioSource whistle;
	public AudioSource chanting;
	// Use this for initialization
	
	void Start () {

		aMainMenuPlay();
	}

	void aMainMenuPlay(){
		mainmenu.audio.Play();
	}

	void aMainMenuStop(){

		mainmenu.audio.Stop();
	}

	void afailPlay () {
		fail.audio.Play();
	}
	void aGoalPlay () {
		// Integer Range excludes its maximum, so this gives 0 or 1, and each goal sound plays half
		// the time.
		var randomNumber = Random.Range(0, 2);
		if (randomNumber == 0) {
			goal1.audio.Play ();
				} else {

			goal2.Play();
				}
	}
	void aKickPlay () {
		kick.audio.Play();
	}
	void aWhistlePlay () {
		whistle.audio.Play();
	}
	void aChantingPlay () {
		chanting.audio.Play();
	}
	void aChantingPlay2 () {
		StartCoroutine(playChant());
	}

	/// <summary>
	/// Waits 1.5 seconds, then starts the chant through the object named soundManager.
	/// </summary>
	IEnumerator playChant () {
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("soundManager").SendMessage("aChantingPlay");
	}

	//Methods To Stop Audio

	void audioChantingStop () {
		chanting.audio.Stop();
	}

	void audioChantingPause () {
		chanting.audio.Pause();
	}
}
