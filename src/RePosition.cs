/*
 * Moves the named nets, goals and on-screen display elements to positions worked out from the main
 * camera's world-space bounds, so the layout follows the screen size. It runs once, in Start.
 */
using UnityEngine;

public class RePosition : MonoBehaviour 
{
	void Start () 
	{
		//creating Vector2 to hold Camera Bounds
		Vector2 min = Camera.main.ScreenToWorldPoint(new Vector2(0,0));
		Vector2 max = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height));
		//for adjusting nets
		if(gameObject.name == "NET0")
		{
			// Each net sits at its screen edge, pushed inward by 45% of the sprite's full local
			// height (extents.y times 2). NET1 and NET3 also use that height for their horizontal
			// offset.
			gameObject.transform.position = new Vector3(0, max.y - gameObject.GetComponent<SpriteRenderer>().sprite.bounds.extents.y * 2 * 0.45f, gameObject.transform.position.z);
		}
		if(gameObject.name == "NET1")
		{
			gameObject.transform.position = new Vector3(max.x - gameObject.GetComponent<SpriteRenderer>().sprite.bounds.extents.y * 2 * 0.45f, 0, gameObject.transform.position.z);
		}
		if(gameObject.name == "NET2")
		{
			gameObject.transform.position = new Vector3(0, min.y + gameObject.GetComponent<SpriteRenderer>().sprite.bounds.extents.y * 2 * 0.45f, gameObject.transform.position.z);
		}
		if(gameObject.name == "NET3")
		{
			gameObject.transform.position = new Vector3(min.x + gameObject.GetComponent<SpriteRenderer>().sprite.bounds.extents.y * 2 * 0.45f, 0, gameObject.transform.position.z);
		}
		//for adjusting goals
		if(gameObject.name == "goalWalking0")
		{
			// With the camera centred on the origin, min equals minus max. So max.y - max.y*2*f
			// lands a fraction f down from the top, and min.x - min.x*2*f a fraction f across from
			// the left. For example, min.x = -5 and f = 0.9 give 4, which is 90% of the way
			// across.
			gameObject.transform.position = new Vector3(0, max.y - max.y * 2 * 0.13f, gameObject.transform.position.z);
		}
		if(gameObject.name == "goalWalking1")
		{
			gameObject.transform.position = new Vector3(min.x - min.x * 2 * 0.9f, 0, gameObject.transform.position.z);
		}
		if(gameObject.name == "goalWalking2")
		{
			gameObject.transform.position = new Vector3(0, max.y - max.y * 2 * 0.87f, gameObject.transform.position.z);
		}
		if(gameObject.name == "goalWalking3")
		{
			gameObject.transform.position = new Vector3(min.x - min.x * 2 * 0.1f, 0, gameObject.transform.position.z);
		}
		if(gameObject.name == "pause" || gameObject.name == "skip")
		{
			// Pause and skip share one spot, 89% across from the left and 14% up from the bottom.
			gameObject.transform.position = new Vector3(min.x - min.x * 2*0.89f, min.y - min.y * 2*0.14f, gameObject.transform.position.z);
		}
		if(gameObject.name == "ScoreBar")
		{
			gameObject.transform.position = new Vector3(min.x - min.x * 2 *0.17f, min.y - min.y * 2 *0.88f, gameObject.transform.position.z);
		}
		if(gameObject.name == "scorePos")
		{
			// Takes 2% of the score bar's width and adds it to the bar's x; y keeps the value set
			// in the scene.
			float half = GameObject.Find("ScoreBar").GetComponent<SpriteRenderer>().sprite.bounds.extents.x *2 *0.02f;
			gameObject.transform.position = new Vector3(min.x - min.x * 2 *0.17f + half, gameObject.transform.position.y, gameObject.transform.position.z);
		}
		if(gameObject.name == "lives")
		{
			gameObject.transform.position = new Vector3(min.x - min.x * 2 *0.82f, min.y - min.y * 2 *0.88f, gameObject.transform.position.z);
		}

	}
	
}
