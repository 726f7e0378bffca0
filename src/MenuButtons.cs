/*
 * Drives every menu and in-game button from one script attached to each button, choosing what to
 * do by the object's name and tag. Start lays the main menu out relative to the screen's bottom
 * edge. Tapping play shows a background, spawns the level and retags play, so the same object
 * later acts as the resume button after a pause. Pause freezes time and brings the menu overlay
 * back. The other buttons open the leaderboard, store page, video ad or tournament screen, or tell
 * the game and ad logic to skip, end or resume. A button is shown or hidden by toggling its
 * SpriteRenderer and BoxCollider2D together, so a hidden button also stops taking taps.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class MenuButtons : MonoBehaviour 
{
	/// <summary>
	/// Vertical gap in world units between the play button and the row of sound, rate and
	/// leaderboard buttons placed under it.
	/// </summary>
	private float margin = 1.2f;
	/// <summary>
	/// Starts false, so the first tap on the sound button takes the muting branch.
	/// </summary>
	private bool isSoundPlaying;
	public Sprite noVolume,fullVolume;
	public GameObject[] bg;
	public GameObject levelPrefab;
	public GameObject menu;
	public GameObject gameOver;
	public GameObject play;
	public GameObject sound;
	public GameObject rate;
	public GameObject leaderBoard;
	public SpriteRenderer transparent;
	public SpriteRenderer soccerSprite;
	public Vector3 videoBtnPreviousPos;
	public Vector3 videoBtnLaterPos;
	bool isGamePause;

	void Awake() 
	{
		// Awake runs on every button that carries this script, so this activation call is made
		// once per button instance.
		GooglePlayGames.PlayGamesPlatform.Activate();
	}

	void Start()
	{
		// Only the start-tagged play button lays out the menu. ScreenToWorldPoint(0,0).y is the
		// bottom edge, so a bottom of -5 puts play at -1.9 and the buttons below it at -3.1.
		if(gameObject.name == "play" && gameObject.tag == "startButton")
		{
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, Camera.main.ScreenToWorldPoint(new Vector2(0,0)).y * 0.38f,gameObject.transform.position.z);
			sound.transform.position = new Vector3(sound.gameObject.transform.position.x, gameObject.transform.position.y - margin,sound.transform.position.z);
			rate.transform.position = new Vector3(rate.gameObject.transform.position.x, gameObject.transform.position.y - margin,rate.transform.position.z);
			leaderBoard.transform.position = new Vector3(leaderBoard.gameObject.transform.position.x, gameObject.transform.position.y - margin,leaderBoard.transform.position.z);
			GameObject.Find("appprixTournament").transform.position = new Vector3(GameObject.Find("appprixTournament").transform.position.x, Camera.main.ScreenToWorldPoint(new Vector2(0,0)).y * 0.38f,GameObject.Find("appprixTournament").transform.position.z);
			GameObject.Find("crossBtn").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("crossBtn").GetComponent<BoxCollider2D>().enabled = true;
			
			
		}
		// The rate, leaderboard and tournament buttons are switched on here only on Android; on
		// other platforms they keep the renderer and collider state set in the scene.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(gameObject.name == "rate" || gameObject.name == "leaderBoard")
			{
				Social.localUser.Authenticate((bool success)=>
				                              {
					
				});
				
				gameObject.GetComponent<SpriteRenderer>().enabled = true;
				gameObject.GetComponent<BoxCollider2D>().enabled = true;
				// Uses play's position as it is at the moment this Start runs.
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, play.gameObject.transform.position.y - 1.5f,gameObject.transform.position.z);
				
			}

			if(gameObject.name == "appprixTournament")
			{
				gameObject.GetComponent<SpriteRenderer>().enabled = true;
				gameObject.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		if(gameObject.name == "sound")
		{

			gameObject.transform.position = new Vector3(gameObject.transform.position.x, play.gameObject.transform.position.y - 1.5f,gameObject.transform.position.z);
		}
	}

	
	/// <summary>
	/// The 0.2 s wait runs on scaled time, so it would not finish while Time.timeScale is 0.
	/// </summary>
	IEnumerator hideMenu()
	{
		yield return new WaitForSeconds(0.2f);
		gameObject.SetActive(false);
		bgChoose();
		GameObject level = Instantiate(levelPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		// Retagging makes this play button the resume button: after pause reactivates it, the next
		// tap goes to the tutorial branch instead of spawning another level.
		gameObject.tag = "tutorial";
		gameObject.SetActive(false);
		level.name = "level";
		menu.SetActive(false);
		gameOver.SetActive(false);
		GameObject.Find("soccerSprite").GetComponent<SpriteRenderer>().enabled = false;
		sound.GetComponent<SpriteRenderer>().enabled = false;
		sound.GetComponent<BoxCollider2D>().enabled = false;
		leaderBoard.GetComponent<SpriteRenderer>().enabled = false;
		leaderBoard.GetComponent<BoxCollider2D>().enabled = false;
		rate.GetComponent<SpriteRenderer>().enabled = false;
		rate.GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("appprixTournament").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("appprixTournament").GetComponent<BoxCollider2D>().enabled = false;
	}
	


	public void bgChoose()
	{
		// The int overload excludes 4, so this picks one of bg[0] to bg[3], and bg must hold at
		// least four entries.
		int randBg = Random.Range(0,4);
		bg[randBg].SetActive(true); 

	}
	/// <summary>
	/// Unity calls this only while the object has an enabled collider, which is why hiding a button
	/// also disables its BoxCollider2D.
	/// </summary>
	void OnMouseDown() 
	{
		
		if(gameObject.name == "play")
		{
			transparent.enabled = false;
			if(gameObject.tag == "startButton")
			{
				StartCoroutine(hideMenu());
				GameObject.Find("soundManager").SendMessage("aMainMenuStop");

			}

			if(gameObject.tag == "tutorial")
			{      
				// Undoes the freeze set by the pause branch.
				Time.timeScale = 1;
				gameObject.SetActive(false);
				sound.GetComponent<SpriteRenderer>().enabled = false;
				sound.GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("soundManager").SendMessage("aMainMenuStop");	
				GameObject.Find("soundManager").SendMessage("aChantingPlay");	
				soccerSprite.enabled = false;
				if(Application.platform == RuntimePlatform.Android)
				{
					rate.gameObject.GetComponent<SpriteRenderer>().enabled = false;
					rate.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					leaderBoard.gameObject.GetComponent<SpriteRenderer>().enabled = false;
					leaderBoard.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				}
				
			}
			

		}
		if(gameObject.name == "leaderBoard")
		{
			// The leaderboard UI opens and the score is reported only once sign-in has succeeded.
			Social.localUser.Authenticate((bool success) =>
			                              {
				if(success){
					Debug.Log ("connected to ur id on play services");
					PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
					// Reports the stored best score, which is 0 when none has been saved.
					Social.ReportScore(PlayerPrefs.GetInt("HighScore",0), "YOUR_LEADERBOARD_ID", (bool success) =>
					                   {
						
					});
				}else{
					Debug.Log ("unable to connect ur id on play services");
				}
			});
		}
		if(gameObject.name == "rate")
		{
			Application.OpenURL("market://details?id=com.RensaTra.oneShotSoccer");
		}		
		if(gameObject.name == "pause")
		{
			isGamePause = true;
			// A timeScale of 0 stops time-based movement and scaled waits until the resume tap
			// sets it back to 1.
			Time.timeScale = 0;
			transparent.enabled = true;
			soccerSprite.enabled = true;
			play.SetActive(true);
			GameObject.Find("soundManager").SendMessage("aMainMenuPlay");	
			GameObject.Find("soundManager").SendMessage("audioChantingPause");	
			sound.GetComponent<SpriteRenderer>().enabled = true;
			sound.GetComponent<BoxCollider2D>().enabled = true;
			if(Application.platform == RuntimePlatform.Android)
			{
				rate.gameObject.GetComponent<SpriteRenderer>().enabled = true;
				rate.gameObject.GetComponent<BoxCollider2D>().enabled = true;
				leaderBoard.gameObject.GetComponent<SpriteRenderer>().enabled = true;
				leaderBoard.gameObject.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		if(gameObject.name == "sound")
		{
			// Alternates on each tap. The first tap sets AudioListener.volume to 0 and shows
			// fullVolume; the next sets it back to 1 and shows noVolume.
			if(!isSoundPlaying)
			{
				isSoundPlaying = true;
				AudioListener.volume = 0;
				GetComponent<SpriteRenderer>().sprite = fullVolume;
			}
			else if(isSoundPlaying)
			{
				isSoundPlaying = false;
				AudioListener.volume = 1;
				GetComponent<SpriteRenderer>().sprite = noVolume;
			}
		}

		if(gameObject.name == "playAdBtn")
		{
			GameObject.Find("adLogic").SendMessage("videoBtnPressedState");
			GameObject.Find("UnityAdsHelper").SendMessage("displayAD");
			StartCoroutine(waitforVideoPressedState());
		}

		if(gameObject.name == "appprixTournament")
		{
			Debug.Log("i am clicked");
			Appprix.ShowTournamentScreen();
		}

		if(gameObject.name == "skip")
		{
			GameObject.Find("Game").SendMessage("skip");
		}
		// Tells the ad logic to hide itself and the game to finish for good.
		if(gameObject.name == "crossBtn")
		{
			GameObject.Find("adLogic").SendMessage("disable");
			GameObject.Find("Game").SendMessage("gameFinallyOver");

		}

		if(gameObject.name == "resumeBtn")
		{
			GameObject.Find("adLogic").SendMessage("disable");
		}
	}
	IEnumerator waitforVideoPressedState()
	{
		yield return new WaitForSeconds(0.2f);

	}
	

}
