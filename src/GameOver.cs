/*
 * Shows the final score and the stored high score as rows of digit sprites. Each row is centred on
 * the position of a placeholder object. On enable, each number is turned into a string, and one
 * sprite is instantiated per character from scoreArray. Every sprite made is kept in destroyList,
 * and all of them are destroyed when the object is disabled, so the next enable starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOver : MonoBehaviour {

	public GameObject[] scoreArray;
	public GameObject scoreText;
	public GameObject highScoreText;
	public GameObject scorePngHolder;

	List<GameObject> tempList = new List<GameObject>();
	List<GameObject> destroyList = new List<GameObject> ();

	void OnEnable() {
		
//		Text score and high score
		string scoreStr = ScoreSystem.score.ToString ();
		// GetInt returns 0 when no "HighScore" key has been saved yet.
		string highScoreStr = PlayerPrefs.GetInt ("HighScore").ToString ();
		textGenerator (scoreStr, scoreText.transform.position);
		textGenerator (highScoreStr, highScoreText.transform.position);
	}

	/// <summary>
	/// Each character must be a digit from 0 to 9, because it is used as an index into scoreArray.
	/// scoreArray therefore needs its ten prefabs in digit order.
	/// </summary>
	void textGenerator(string str, Vector3 pos) {
		string digit;
		int number;
		float xPos = pos.x;
		// Score container position
		for (int i = 0; i < str.Length; i++) {
			digit = str [i].ToString();
			number = int.Parse(digit);
			GameObject obj = Instantiate(scoreArray[number], Vector3.zero, Quaternion.identity)as GameObject;
			// The cursor moves half a sprite width before the digit is placed and another half
			// after it, so the digits sit edge to edge. Each row is also placed 0.5 units below
			// its anchor.
			xPos += obj.GetComponent<SpriteRenderer>().sprite.bounds.extents.x;
			obj.transform.position = new Vector3(xPos, pos.y - .5f, pos.z);
			xPos += obj.GetComponent<SpriteRenderer>().sprite.bounds.extents.x;
			tempList.Add(obj);
			destroyList.Add(obj);
		}
		for (int i = 0; i < tempList.Count; i++) {
			// Each digit is shifted left by half the row's total width, which centres the row on
			// pos.x. This assumes all digits are the same width. For example, three digits 1 unit
			// wide land at +0.5, +1.5 and +2.5 and then shift by 1.5 to -1, 0 and +1.
			tempList[i].transform.position = new Vector3(tempList[i].transform.position.x - tempList[i].GetComponent<SpriteRenderer>().sprite.bounds.extents.x * 2 * str.Length / 2, tempList[i].transform.position.y, tempList[i].transform.position.z);
		}
		// tempList is cleared so the next call centres only its own digits, while destroyList
		// keeps every digit until OnDisable runs.
		tempList.Clear ();
	}

	void OnDisable() {
		foreach(GameObject gameObj in destroyList) {
			Destroy(gameObj);
		}
		destroyList.Clear ();
	}
}
