/*
 * Reads a swipe and kicks a new ball from the resting ball's place towards the goal on that side.
 * The ball's tag names the side (0 up, 1 right, 2 down, 3 left), which BallCollision moves it by.
 */
using UnityEngine;
using System.Collections.Generic;

public class Controls : MonoBehaviour
{
	/// <summary>
	/// Seconds the shot timer gives for one shot; Game.gameSpeed shortens it as the score grows.
	/// </summary>
	public static float gameTimer = 10;
	public bool goodLuckIsRemoved;
	public List<GameObject> ballList = new List<GameObject>();
	public GameObject ballPrefab;
	private Vector3 swipeStart;

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			swipeStart = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0))
		{
			Vector3 swipe = Input.mousePosition - swipeStart;
			// A press and release at nearly one place is a tap on a button, not a kick.
			if(swipe.magnitude < Screen.width * 0.05f)
			{
				return;
			}
			if(Mathf.Abs(swipe.y) > Mathf.Abs(swipe.x))
			{
				kick(swipe.y > 0 ? 0 : 2);
			}
			else
			{
				kick(swipe.x > 0 ? 1 : 3);
			}
		}
	}

	void kick(int side)
	{
		GameObject ball = Instantiate(ballPrefab, GameObject.Find("ball").transform.position, Quaternion.identity) as GameObject;
		ball.tag = "" + side;
		ballList.Add(ball);
		GameObject.Find("soundManager").SendMessage("aKickPlay");
	}
}
