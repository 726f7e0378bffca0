/*
 * Keeps the score and three life icons on screen and triggers game over when the lives run out.
 * Score and lifeCounter are static, so other scripts change them directly and then call
 * ScoreUpdates or lifeReducer. Beating a saved high score plays a pulse animation and sends 80
 * coloured sprites out from the screen edges. Losing a life slides the current icon down, hides
 * it, then decreases the count.
 */
using UnityEngine;
using System.Collections;

public class ScoreSystem : MonoBehaviour
{
	public GameObject[] lives;
	public GameObject[] livesBg;
	public GUIText scoreText;
	public static int score;
	public GameObject cube;
	public GameObject highScoreText;
	private bool ishighScoreShown;
	private Vector3 lives2Pos;
	public static int lifeCounter = 3;
	void Start()
	{
		scoreText.fontStyle = FontStyle.Bold; 
		score = 0;
		livesBgAlpha();
		// Remembered so lifeIncrement can put the last icon back after it has slid away.
		lives2Pos = lives[2].transform.position;
	}
	void livesBgAlpha()
	{
		for(int i =0;i<3;i++)
		{
			livesBg[i].GetComponent<SpriteRenderer>().color = Color.grey;
		}
	}
	public void lifeReducer()
	{
		StartCoroutine(lifeRemover(1));
		
	}
	public void lifeIncrement()
	{
		// Sets the count to exactly one life, shown by the icon at index 2, whatever the count was
		// before.
		lifeCounter = 1;
		lives[2].transform.position = lives2Pos;
		lives[0].SetActive(false);
		lives[1].SetActive(false);
		lives[2].SetActive(true);
	}
	IEnumerator lifeRemover(float wait)
	{
		float mover = 1;
		// Moves the icon down 0.1 units per frame for about ten frames.
		while(mover>0)
		{
			// Index 3 - lifeCounter removes lives[0] first when there are three lives, then
			// lives[1], then lives[2] at one life.
			lives[3-lifeCounter].transform.Translate(0,-0.1f,0);
			mover-=0.1f;
			yield return null;
		}
		lives[3-lifeCounter].SetActive(false);
		lifeCounter = lifeCounter - 1;
		// Reaching zero sends gameOver to the object named Game.
		if(lifeCounter == 0)
		{
			GameObject.Find("Game").SendMessage("gameOver");
		}
	}
	void ScoreUpdate()
	{
		scoreText.text = ""+score;
	}

	public void ScoreUpdates()
	{
		ScoreUpdate();
		highscoreAnim();
	}

	private void highscoreAnim()
	{
		// Skipped when no high score has been saved yet, so a first game plays no celebration.
		// ishighScoreShown limits it to once per ScoreSystem instance.
		if(score > PlayerPrefs.GetInt("HighScore",0) && !ishighScoreShown && PlayerPrefs.GetInt("HighScore",0)!=0)
		{
			ishighScoreShown = true;
			highScoreText.SetActive(true);
			StartCoroutine(highScoreBlink(highScoreText));
			// Each of the twenty rounds spawns one sprite at a random point on each edge (bottom,
			// top, left, right), tagged 2, 0, 3 and 1, with a random rotation and colour.
			for(int i = 0; i<20;i++)
			{
				GameObject dot = Instantiate(cube,new Vector3(Random.Range(CameraBounds.OrthographicBounds(Camera.main).min.x,CameraBounds.OrthographicBounds(Camera.main).max.x),CameraBounds.OrthographicBounds(Camera.main).min.y,-2), Quaternion.Euler(0,0,Random.Range(0f,360f))) as GameObject;
				dot.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0,1.1f),Random.Range(0,1.1f),Random.Range(0,1.1f));
				dot.tag = "2";
				dot.AddComponent<HighScore>();
				
				GameObject dot1 = Instantiate(cube,new Vector3(Random.Range(CameraBounds.OrthographicBounds(Camera.main).min.x,CameraBounds.OrthographicBounds(Camera.main).max.x),CameraBounds.OrthographicBounds(Camera.main).max.y,-2), Quaternion.Euler(0,0,Random.Range(0f,360f))) as GameObject;
				dot1.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0,1.1f),Random.Range(0,1.1f),Random.Range(0,1.1f));
				dot1.tag = "0";
				dot1.AddComponent<HighScore>();
				
				GameObject dot2 = Instantiate(cube,new Vector3(CameraBounds.OrthographicBounds(Camera.main).min.x,Random.Range(CameraBounds.OrthographicBounds(Camera.main).min.y,CameraBounds.OrthographicBounds(Camera.main).max.y),-2), Quaternion.Euler(0,0,Random.Range(0f,360f))) as GameObject;
				dot2.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0,1.1f),Random.Range(0,1.1f),Random.Range(0,1.1f));
				dot2.tag = "3";
				dot2.AddComponent<HighScore>();
				
				GameObject dot3 = Instantiate(cube,new Vector3(CameraBounds.OrthographicBounds(Camera.main).max.x,Random.Range(CameraBounds.OrthographicBounds(Camera.main).min.y,CameraBounds.OrthographicBounds(Camera.main).max.y),-2), Quaternion.Euler(0,0,Random.Range(0f,360f))) as GameObject;
				dot3.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0,1.1f),Random.Range(0,1.1f),Random.Range(0,1.1f));
				dot3.tag = "1";
				dot3.AddComponent<HighScore>();
			}
		}
	}
	IEnumerator highScoreBlink(GameObject highScore)
	{
		// The same six half-cycle pulse of about 1.5 s as the motivational scale animation, after
		// which the text is hidden.
		for(int j=0; j<6; j++)
		{
			if(j % 2 == 0)
			{
				for(float i=1;i<1.25f;)
				{
					highScore.transform.localScale = new Vector3(i, i,highScore.transform.localScale.z);
					i = i + Time.deltaTime;
					yield return null;
				}
			}
			else
			{
				for(float i=1.25f;i>1;)
				{
					highScore.transform.localScale = new Vector3(i, i,highScore.transform.localScale.z);
					i = i - Time.deltaTime;
					yield return null;
				}
			}
		}
		highScore.SetActive(false);
	}
	
}
