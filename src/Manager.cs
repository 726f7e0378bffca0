/*
 * Holds the global game state string, which starts as "menu", and the UI references for the
 * game-over screen.
 */
using UnityEngine;

public class Manager : MonoBehaviour {
	
	public static string gameState = "menu";
	public GameObject menu;
	public GameObject gameOver;
	public GameObject menuButtons;
	public GameObject playButton;
	public GUIText score;
	public GUIText highScore;

	/// <summary>
	/// Shows the game-over panel and the play button, retags the button "startButton", and writes
	/// the score and saved high score (0 if unset) as text.
	/// </summary>
	void gameOverState()
	{
		gameOver.SetActive (true);
		playButton.SetActive (true);
		playButton.gameObject.tag = "startButton";
		score.text = "" + ScoreSystem.score;
		highScore.text = "" + PlayerPrefs.GetInt("HighScore",0);
	}
}
