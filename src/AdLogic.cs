/*
 * Slides a pop-up between its starting position and centerPos. It freezes the game through
 * Time.timeScale when the pop-up arrives, and resumes play when it slides back down. enable shows
 * the overlay, swaps the music and builds the score, the high score and the points still needed
 * out of digit sprites. disable and changePopUpToAfter destroy those digits through destroyList.
 * changePopUpToBefore and changePopUpToAfter switch the pop-up between its two looks, and
 * extraLifeWasGiven keeps the video button's offset applied and undone in pairs.
 */
using System.Collections;
using System.Timers;
using System.Collections.Generic;
using UnityEngine;

public class AdLogic : MonoBehaviour {

	public GameObject crossBtn;
	public GameObject popUp;
	public GameObject videoBtn;
	public Sprite before;
	public Sprite after;
	public Sprite videoBtnBefore;
	public Sprite gameResume;
	public Sprite videoBtnPressed;
	public Vector3 centerPos;
	/// <summary>
	/// Recorded in Start from the pop-up's own position; disable slides back here.
	/// </summary>
	Vector3 bottomPos;
	public Vector3 videoBtnPreviousPos;
	public Vector3 videoBtnLaterPos;
	/// <summary>
	/// These flags tell move what to do once a slide ends: freeze the game, or restart the timer
	/// and the gameplay audio.
	/// </summary>
	bool moveUp;
	bool moveDown;
	bool extraLifeWasGiven;

	public GameObject moreToScore;
	public GameObject scoreText;
	public GameObject highScoreText;
	public GameObject[] scoreArray;
	List<GameObject> tempList = new List<GameObject>();
	List<GameObject> destroyList = new List<GameObject>();

	void Start () {
		bottomPos = transform.position;
	}

	/// <summary>
	/// At timeScale 0, Time.deltaTime is 0 and the loop would never advance, so the game is
	/// unpaused and the pop-up restored first. Each frame lerps from the current position with a
	/// growing t, so the slide eases out over about one second.
	/// </summary>
	IEnumerator move (Vector3 destination){
		if(Time.timeScale == 0){
			Time.timeScale = 1;
			GameObject.Find("transparent").GetComponent<SpriteRenderer>().enabled = false;
			changePopUpToBefore();
		}
		float moveTime = 1f; // seconds
		for(float t=0.0f;t<1.0f;t+=Time.deltaTime/moveTime){
			transform.position = Vector3.Lerp(transform.position, destination, t);
			yield return null;
		}

		// This runs only after the slide, so the pop-up is fully shown before the game freezes.
		if(Time.timeScale == 1 && moveUp){
			Time.timeScale = 0;
			moveUp = false;
		}

		if(Time.timeScale == 1 && moveDown){
			GameObject.Find("progress").GetComponent<CircularProgress>().StopCoroutine("RadialProgress");
			GameObject.Find("progress").GetComponent<CircularProgress>().StartCircularProgress(Controls.gameTimer);
			GameObject.Find("pause").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("pause").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("soundManager").SendMessage("aMainMenuStop");
			GameObject.Find("soundManager").SendMessage("aChantingPlay");
		}
	}

	void enable(){
		if(!GameObject.Find("transparent").GetComponent<SpriteRenderer>().enabled){
			GameObject.Find("transparent").GetComponent<SpriteRenderer>().enabled = true;
		}
		moveUp = true;
		GameObject.Find("pause").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("pause").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("soundManager").SendMessage("aMainMenuPlay");
		GameObject.Find("soundManager").SendMessage("audioChantingPause");
		StartCoroutine(move(centerPos));
		string scoreTextString = ScoreSystem.score.ToString();
		string highScoreString = PlayerPrefs.GetInt("HighScore", 0).ToString();
		// Points needed to beat the high score, e.g. a high score of 20 and a score of 15 give 20
		// - 15 + 1 = 6.
		string moreToScoreString = (PlayerPrefs.GetInt("HighScore", 0)  - ScoreSystem.score + 1).ToString();
		textGenerator(scoreTextString, scoreText.transform.position, 0);
		textGenerator(highScoreString, highScoreText.transform.position, 0);
		textGenerator(moreToScoreString, moreToScore.transform.position, 1);
	}
	
	void disable(){
		GameObject.Find("transparent").GetComponent<SpriteRenderer>().enabled = false;
		StartCoroutine(move(bottomPos));
		removeScore();
	}

	void videoBtnPressedState(){
		videoBtn.GetComponent<SpriteRenderer>().sprite = videoBtnPressed;
	}

	void changePopUpToAfter(){
		removeScore();
		moveDown = true;
		extraLifeWasGiven = true;
		crossBtn.SetActive(false);
		moreToScore.SetActive(false);
		scoreText.SetActive(false);
		highScoreText.SetActive(false);
		popUp.GetComponent<SpriteRenderer>().sprite = after;
		videoBtn.GetComponent<SpriteRenderer>().sprite = gameResume;
		// Moves the button by (0.45, -0.49); changePopUpToBefore applies the opposite shift only
		// while extraLifeWasGiven is set.
		videoBtn.transform.localPosition = new Vector3(videoBtn.transform.localPosition.x + 0.45f,videoBtn.transform.localPosition.y - 0.49f,videoBtn.transform.localPosition.z);
		videoBtn.name = "resumeBtn";
	}

	void changePopUpToBefore(){
		moreToScore.SetActive(true);
		scoreText.SetActive(true);
		highScoreText.SetActive(true);
		crossBtn.SetActive(true);
		popUp.GetComponent<SpriteRenderer>().sprite = before;
		videoBtn.GetComponent<SpriteRenderer>().sprite = videoBtnBefore;
		if(extraLifeWasGiven){
			extraLifeWasGiven = false;
			videoBtn.transform.localPosition = new Vector3(videoBtn.transform.localPosition.x - 0.45f,videoBtn.transform.localPosition.y + 0.49f,videoBtn.transform.localPosition.z);
		}
		videoBtn.name = "playAdBtn";
	}

	/// <summary>
	/// Selection 0 places digits 0.5 below pos. Selection 1 keeps them level with pos, shifted by
	/// 0.4 minus half the moreToScore sprite's width. Each digit is parented to scoreText and kept
	/// in destroyList until removeScore.
	/// </summary>
	void textGenerator(string str, Vector3 pos, int selection){

		float xPos = pos.x;

		for(int i=0; i<str.Length; i++){
			string digit = str[i].ToString();
			// Each character is used as an index into scoreArray, so str must hold only digits.
			int number = int.Parse(digit);
			GameObject TempNumber = Instantiate(scoreArray[number], Vector3.zero, Quaternion.identity) as GameObject;

			// Advancing half a width before placing and half after sets each digit's centre just
			// past its neighbour's edge.
			xPos += TempNumber.GetComponent<SpriteRenderer>().sprite.bounds.extents.x;

			if(selection == 0){
				TempNumber.transform.position = new Vector3(xPos, pos.y - 0.5f, pos.z);
			}

			if(selection == 1){
				TempNumber.transform.position = new Vector3(xPos - moreToScore.GetComponent<SpriteRenderer>().sprite.bounds.extents.x + 0.4f, pos.y, pos.z);
			}

			xPos += TempNumber.GetComponent<SpriteRenderer>().sprite.bounds.extents.x;
			tempList.Add(TempNumber);
			TempNumber.transform.parent = scoreText.transform;
			destroyList.Add(TempNumber);
		}

		// Centres the digits on pos by shifting them left by half the string's width, using each
		// digit's own width for all: three digits of half-width 0.2 move left by 0.4 * 3 / 2 =
		// 0.6.
		for(int i=0; i<tempList.Count; i++){
			tempList[i].transform.position = new Vector3(tempList[i].transform.position.x - tempList[i].GetComponent<SpriteRenderer>().sprite.bounds.extents.x * 2 * str.Length / 2f, tempList[i].transform.position.y, tempList[i].transform.position.z);
		}
		tempList.Clear();
	}

	void removeScore(){

		foreach(GameObject temp in destroyList){
			Destroy(temp);
		}
		destroyList.Clear();

	}

}
