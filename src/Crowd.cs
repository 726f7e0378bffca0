/*
 * Builds a four-sided crowd of sprite clones around the play field when the scene loads, then
 * keeps random flashes going over it. Awake measures the crowd1 sprite and the camera's world
 * bounds, and reads the position and sprite size of the NET0 and NET3 objects. It then clones the
 * crowd3 and crowd4 templates in staggered groups of four, storing every clone in one of four
 * lists by side. Start runs after Awake and begins a repeating timer that picks a random clone
 * from a random list and spawns a short-lived blinking copy of flashLight on it. Four public stop
 * methods switch off the Animator of every clone on one side after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Crowd : MonoBehaviour {

	/// <summary>
	/// Only this template's sprite is measured. Its full width and height become crowdSizeX and
	/// crowdSizeY, the step for every crowd3 and crowd4 clone placed below.
	/// </summary>
	public GameObject crowd1;

	public GameObject crowd2;

	/// <summary>
	/// Template cloned for the lower blocks of the left and right sides, the second top loop and
	/// both bottom loops.
	/// </summary>
	public GameObject crowd3;

	/// <summary>
	/// Template cloned for the first top loop and the upper blocks of the left and right sides.
	/// </summary>
	public GameObject crowd4;

	/// <summary>
	/// Full width of crowd1's sprite in sprite units, without transform scale. Top and bottom
	/// clones are turned by ±90 degrees, so there this value steps rows vertically; on the left and
	/// right it steps columns horizontally.
	/// </summary>
	private float crowdSizeX;

	/// <summary>
	/// Full height of crowd1's sprite. It steps columns along the top and bottom and rows down the
	/// sides, and every placement loop divides its gap by it to get its pass count.
	/// </summary>
	private float crowdSizeY;

	/// <summary>
	/// Horizontal span that sets how many passes each top and bottom loop makes.
	/// </summary>
	private float gapHorizontal;

	/// <summary>
	/// Vertical span that sets how many passes each left and right loop makes.
	/// </summary>
	private float gapVertical;

	/// <summary>
	/// World-space edges of the camera view. The minimums come from
	/// CameraBounds.OrthographicBounds, and the maximums from converting the top-right screen pixel
	/// with ScreenToWorldPoint.
	/// </summary>
	private float ScreenWidthMin;

	private float ScreenHeightMin;

	private float ScreenWidthMax;

	private float ScreenHeightMax;

	/// <summary>
	/// Each loop pass in Awake appends four clones to one of these lists. startFlash picks flash
	/// targets from them, and the finisher coroutines walk them to stop animation.
	/// </summary>
	public List <GameObject> crowdTopList = new List <GameObject> ();

	public List <GameObject> crowdRightList = new List <GameObject> ();

	public List <GameObject> crowdDownList = new List <GameObject> ();

	public List <GameObject> crowdLeftList = new List <GameObject> ();

	//For other stuff

	public SpriteRenderer flashLight;

	private bool isBlinking; 

	public Sprite [] crowd1AnimSprites;
	public Sprite [] crowd2AnimSprites;
	public Sprite [] crowd3AnimSprites;
	public Sprite [] crowd4AnimSprites;

	/// <summary>
	/// Runs once, before Start. All placement math needs the main camera and scene objects named
	/// NET0 and NET3. GameObject.Find returns null for a missing name, and the GetComponent call on
	/// that result then throws.
	/// </summary>
	void Awake () {
		// Moves each template to the world point under the top-left screen pixel. A clone made
		// with Instantiate(template) starts at the template's position, and the top, bottom and
		// left loops build their x from it, so this must run before any cloning.
		crowd1.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(0,Screen.height,-2));
		crowd2.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(0,Screen.height,-2));
		crowd3.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(0,Screen.height,-2));
		crowd4.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(0,Screen.height,-2));

		// Extents are half-sizes, so doubling gives the full size; e.g. extents (0.4, 0.25) give
		// crowdSizeX 0.8 and crowdSizeY 0.5.
		crowdSizeX = crowd1.GetComponent <SpriteRenderer> ().sprite.bounds.extents.x * 2;
		crowdSizeY = crowd1.GetComponent <SpriteRenderer> ().sprite.bounds.extents.y * 2;

		ScreenWidthMin = CameraBounds.OrthographicBounds (Camera.main).min.x;
		ScreenHeightMin = CameraBounds.OrthographicBounds (Camera.main).min.y; 
		ScreenWidthMax = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width,Screen.height,0)).x;
		ScreenHeightMax = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width,Screen.height,0)).y;

		// Right screen edge minus NET0's sprite extents.x minus half a column. Example:
		// ScreenWidthMax 8, extents.x 1.5 and crowdSizeY 0.5 give 8 − 1.5 − 0.25 = 6.25. Each top
		// or bottom loop then runs while i < 12.5, so it makes 13 passes (i = 0..12) and 52
		// clones.
		gapHorizontal = (ScreenWidthMax) - 
			GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x -
			crowdSizeY/2;

		// Top screen edge minus NET3's sprite extents.x, half a row and two more rows. Example:
		// ScreenHeightMax 5, extents.x 1 and crowdSizeY 0.5 give 5 − 1 − 0.25 − 1 = 2.75, so each
		// side loop makes 6 passes. A gap of zero or less makes that loop run no passes.
		gapVertical = (ScreenHeightMax) - 
			GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x -
				crowdSizeY/2 - 
				(crowdSizeY*2);

		//TOP CROWD
		for (int i = 0 ; i < (gapHorizontal/(crowdSizeY)) ; i ++) {
			// First top loop: each pass clones crowd4 four times and turns every clone −90 degrees
			// about z. i is compared with the unrounded float quotient, so the pass count is the
			// smallest whole number not below gapHorizontal / crowdSizeY.
			GameObject instanceObj1 = Instantiate (crowd4) as GameObject;
			instanceObj1.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));

			GameObject instanceObj2 = Instantiate (crowd4) as GameObject;
			instanceObj2.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));

			GameObject instanceObj3 = Instantiate (crowd4) as GameObject;
			instanceObj3.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));

			GameObject instanceObj4 = Instantiate (crowd4) as GameObject;
			instanceObj4.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));

			// The i == 0 branch gives the same positions as the general branch with i = 0; here
			// the second to fourth clones read the already moved instanceObj1. With left edge L, x
			// comes out as L + crowdSizeY/2, L + crowdSizeY, L + crowdSizeY/2 and L + crowdSizeY,
			// so rows alternate by half a column. Rows sit at ScreenHeightMax − crowdSizeX/2, −
			// crowdSizeX, − 1.5·crowdSizeX and − 2·crowdSizeX, at z = −3.
			if (i == 0) {
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2),
					(ScreenHeightMax) - (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2),
					(ScreenHeightMax) - (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj1.transform.position.x,
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2),
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX), -3);

				crowdTopList.Add (instanceObj1);
				crowdTopList.Add (instanceObj2);
				crowdTopList.Add (instanceObj3);
				crowdTopList.Add (instanceObj4);

			} else {
				// Each clone still holds the copied template x, so adding its offset plus
				// crowdSizeY·i moves it one column per pass. Example: L = −8, crowdSizeY 0.5 and i
				// = 3 put the first clone at −8 + 0.25 + 1.5 = −6.25 and the second at −6.
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2) + (crowdSizeY * i),
					(ScreenHeightMax) - (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 (instanceObj2.transform.position.x + (2 * crowdSizeY / 2) + (crowdSizeY * i),
					(ScreenHeightMax) - (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj3.transform.position.x + (crowdSizeY/2) + (crowdSizeY * i),
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 (instanceObj4.transform.position.x + (2 * crowdSizeY / 2) + (crowdSizeY * i),
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX), -3);

				crowdTopList.Add (instanceObj1);
				crowdTopList.Add (instanceObj2);
				crowdTopList.Add (instanceObj3);
				crowdTopList.Add (instanceObj4);
			}
		}


		for (int i = 0 ; i < (gapHorizontal/(crowdSizeY)) ; i ++) {
			// Second top loop: crowd3 clones in the same four staggered rows with the same pass
			// count. They start from NET0's x position plus its sprite's extents.x, not from the
			// screen's left edge.
			GameObject instanceObj1 = Instantiate (crowd3) as GameObject;
			instanceObj1.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));

			GameObject instanceObj2 = Instantiate (crowd3) as GameObject;
			instanceObj2.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));	

			GameObject instanceObj3 = Instantiate (crowd3) as GameObject;
			instanceObj3.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));	

			GameObject instanceObj4 = Instantiate (crowd3) as GameObject;
			instanceObj4.transform.rotation = (Quaternion.Euler (new Vector3(0,0,-90)));	


			if (i == 0) {
				// Example: NET0 at x 0 with extents.x 1.5 and crowdSizeY 0.5 put the first and
				// third clones at x 1.75 and the second and fourth at 2.0.
				instanceObj1.transform.position = new Vector3 ((crowdSizeY / 2) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 ((2 * crowdSizeY / 2) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 ((crowdSizeY / 2) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 ((2 * crowdSizeY / 2) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX), -3);

				crowdTopList.Add (instanceObj1);
				crowdTopList.Add (instanceObj2);
				crowdTopList.Add (instanceObj3);
				crowdTopList.Add (instanceObj4);
				
			} else {
				instanceObj1.transform.position = new Vector3 ((crowdSizeY/2) + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 ((2 * crowdSizeY / 2) + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 ((crowdSizeY/2) + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 ((2 * crowdSizeY / 2) + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMax) - (crowdSizeX) - (crowdSizeX), -3);

				crowdTopList.Add (instanceObj1);
				crowdTopList.Add (instanceObj2);
				crowdTopList.Add (instanceObj3);
				crowdTopList.Add (instanceObj4);
			}
		}

		//DOWN CROWD
		for (int i = 0 ; i < (gapHorizontal/(crowdSizeY)) ; i ++) {
			// The bottom loops mirror the top: clones are turned +90 degrees, and rows climb from
			// ScreenHeightMin by crowdSizeX/2, crowdSizeX, 1.5·crowdSizeX and 2·crowdSizeX. Both
			// bottom loops clone crowd3.
			GameObject instanceObj1 = Instantiate (crowd3) as GameObject;
			instanceObj1.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));

			GameObject instanceObj2 = Instantiate (crowd3) as GameObject;
			instanceObj2.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));
			
			GameObject instanceObj3 = Instantiate (crowd3) as GameObject;
			instanceObj3.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));
			
			GameObject instanceObj4 = Instantiate (crowd3) as GameObject;
			instanceObj4.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));
			
			
			// Same x layout as the first top loop, traced from the left-edge x copied from the
			// crowd3 template.
			if (i == 0) {
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2),
					(ScreenHeightMin) + (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2),
					(ScreenHeightMin) + (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj1.transform.position.x,
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2),
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX), -3);
				
				crowdDownList.Add (instanceObj1);
				crowdDownList.Add (instanceObj2);
				crowdDownList.Add (instanceObj3);
				crowdDownList.Add (instanceObj4);
			} else {
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeY/2) + (crowdSizeY * i),
					(ScreenHeightMin) + (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 (instanceObj2.transform.position.x + (2 * crowdSizeY / 2) + (crowdSizeY * i),
					(ScreenHeightMin) + (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj3.transform.position.x + (crowdSizeY/2) + (crowdSizeY * i),
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 (instanceObj4.transform.position.x + (2 * crowdSizeY / 2) + (crowdSizeY * i),
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX), -3);
				
				crowdDownList.Add (instanceObj1);
				crowdDownList.Add (instanceObj2);
				crowdDownList.Add (instanceObj3);
				crowdDownList.Add (instanceObj4);
			}
		}
		
		
		for (int i = 0 ; i < (gapHorizontal/(crowdSizeY)) ; i ++) {
			// Second bottom loop, starting from NET0's position plus extents.x like the second top
			// loop.
			GameObject instanceObj1 = Instantiate (crowd3) as GameObject;
			instanceObj1.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));
			
			GameObject instanceObj2 = Instantiate (crowd3) as GameObject;
			instanceObj2.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));	
			
			GameObject instanceObj3 = Instantiate (crowd3) as GameObject;
			instanceObj3.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));	
			
			GameObject instanceObj4 = Instantiate (crowd3) as GameObject;
			instanceObj4.transform.rotation = (Quaternion.Euler (new Vector3(0,0,90)));	
			
			
			if (i == 0) {
				instanceObj1.transform.position = new Vector3 ((crowdSizeY / 2) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX /2) , -3);
				// crowdSizeY here equals the 2 * crowdSizeY / 2 used on the top side, so the
				// offset columns line up with the top's.
				instanceObj2.transform.position = new Vector3 (crowdSizeY + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 ((crowdSizeY / 2) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 (crowdSizeY + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX), -3);
				
				crowdDownList.Add (instanceObj1);
				crowdDownList.Add (instanceObj2);
				crowdDownList.Add (instanceObj3);
				crowdDownList.Add (instanceObj4);
				
			} else {
				instanceObj1.transform.position = new Vector3 ((crowdSizeY/2) + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX /2) , -3);
				instanceObj2.transform.position = new Vector3 (crowdSizeY + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX), -3);
				instanceObj3.transform.position = new Vector3 ((crowdSizeY/2) + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX/2) , -3);
				instanceObj4.transform.position = new Vector3 (crowdSizeY + (crowdSizeY * i) + GameObject.Find ("NET0").GetComponent <SpriteRenderer>().transform.position.x + 
					GameObject.Find ("NET0").GetComponent <SpriteRenderer>().sprite.bounds.extents.x,
					(ScreenHeightMin) + (crowdSizeX) + (crowdSizeX), -3);
				
				crowdDownList.Add (instanceObj1);
				crowdDownList.Add (instanceObj2);
				crowdDownList.Add (instanceObj3);
				crowdDownList.Add (instanceObj4);
			}
		}

		//LEFT CROWD
		
		for (int i = 0 ; i < (gapVertical/(crowdSizeY)) ; i ++) {
			// Left side, upper block: the crowd4 clones keep the template's rotation. Each pass
			// lays four clones left to right, alternating between two heights half a row apart.
			// The block starts two rows below the top edge and drops crowdSizeY per pass.
			GameObject instanceObj1 = Instantiate (crowd4) as GameObject;
			GameObject instanceObj2 = Instantiate (crowd4) as GameObject;
			GameObject instanceObj3 = Instantiate (crowd4) as GameObject;
			GameObject instanceObj4 = Instantiate (crowd4) as GameObject;

			
			if (i == 0) {
				// The second to fourth clones take their x from instanceObj1 after it has moved.
				// Example: L = −8 and crowdSizeX 0.8 give x −7.6, −7.2, −6.8 and −6.4.
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(ScreenHeightMax) - (crowdSizeY * 2), -3);
				instanceObj2.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(ScreenHeightMax) - (crowdSizeY * 2) - (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*2),
					(ScreenHeightMax) - (crowdSizeY * 2), -3);
				instanceObj4.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*3),
					(ScreenHeightMax) - (crowdSizeY * 2) - (crowdSizeY/2), -3);

				crowdLeftList.Add (instanceObj1);
				crowdLeftList.Add (instanceObj2);
				crowdLeftList.Add (instanceObj3);
				crowdLeftList.Add (instanceObj4);
				
			} else {
				// Pass i lowers the row pair by crowdSizeY·i. Example: ScreenHeightMax 5,
				// crowdSizeY 0.5 and i = 2 put the upper clones at y 5 − 1 − 1 = 3 and the lower
				// ones at 2.75.
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2) , -3);
				instanceObj2.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2)- (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*2),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2), -3);
				instanceObj4.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*3),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2) - (crowdSizeY/2), -3);

				crowdLeftList.Add (instanceObj1);
				crowdLeftList.Add (instanceObj2);
				crowdLeftList.Add (instanceObj3);
				crowdLeftList.Add (instanceObj4);
			}
		}

		for (int i = 0 ; i < (gapVertical/(crowdSizeY)) ; i ++) {
			// Left side, lower block: crowd3 clones in the same four columns. Their rows start at
			// NET3's y minus its sprite's extents.x and step down by crowdSizeY per pass.
			GameObject instanceObj1 = Instantiate (crowd3) as GameObject;
			GameObject instanceObj2 = Instantiate (crowd3) as GameObject;
			GameObject instanceObj3 = Instantiate (crowd3) as GameObject;
			GameObject instanceObj4 = Instantiate (crowd3) as GameObject;
			
			
			if (i == 0) {
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) - 
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x, -3);
				instanceObj2.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x, -3);
				instanceObj4.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*3),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY/2), -3);

				crowdLeftList.Add (instanceObj1);
				crowdLeftList.Add (instanceObj2);
				crowdLeftList.Add (instanceObj3);
				crowdLeftList.Add (instanceObj4);
				
			} else {
				instanceObj1.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) - 
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i), -3);
				instanceObj2.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i) - (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i), -3);
				instanceObj4.transform.position = new Vector3 (instanceObj1.transform.position.x + (crowdSizeX/2*3),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i) - (crowdSizeY/2), -3);

				crowdLeftList.Add (instanceObj1);
				crowdLeftList.Add (instanceObj2);
				crowdLeftList.Add (instanceObj3);
				crowdLeftList.Add (instanceObj4);
			}
		}

		//RIGHT CROWD
		
		for (int i = 0 ; i < (gapVertical/(crowdSizeY)) ; i ++) {
			// Right side, upper block: crowd4 clones turned 180 degrees, with the same rows as the
			// left upper block. Their x values are measured in from ScreenWidthMax and do not
			// depend on the template's copied position.
			GameObject instanceObj1 = Instantiate (crowd4) as GameObject;
			instanceObj1.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));
			
			GameObject instanceObj2 = Instantiate (crowd4) as GameObject;
			instanceObj2.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));
			
			GameObject instanceObj3 = Instantiate (crowd4) as GameObject;
			instanceObj3.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));
			
			GameObject instanceObj4 = Instantiate (crowd4) as GameObject;
			instanceObj4.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));

			
			if (i == 0) {
				// The i == 0 branch again equals the general case with i = 0. Example:
				// ScreenWidthMax 8 and crowdSizeX 0.8 give x 7.6, 7.2, 6.8 and 6.4.
				instanceObj1.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2),
					(ScreenHeightMax) - (crowdSizeY * 2), -3);
				instanceObj2.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2*2),
					(ScreenHeightMax) - (crowdSizeY * 2) - (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2*3),
					(ScreenHeightMax) - (crowdSizeY * 2), -3);
				instanceObj4.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2*4),
					(ScreenHeightMax) - (crowdSizeY * 2) - (crowdSizeY/2), -3);
				
				crowdRightList.Add (instanceObj1);
				crowdRightList.Add (instanceObj2);
				crowdRightList.Add (instanceObj3);
				crowdRightList.Add (instanceObj4);
				
			} else {
				instanceObj1.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2) , -3);
				instanceObj2.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2*2),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2)- (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2*3),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2), -3);
				instanceObj4.transform.position = new Vector3 ((ScreenWidthMax) - (crowdSizeX/2*4),
					(ScreenHeightMax) - (crowdSizeY * i) - (crowdSizeY * 2) - (crowdSizeY/2), -3);
				
				crowdRightList.Add (instanceObj1);
				crowdRightList.Add (instanceObj2);
				crowdRightList.Add (instanceObj3);
				crowdRightList.Add (instanceObj4);
			}
		}
		
		for (int i = 0 ; i < (gapVertical/(crowdSizeY)) ; i ++) {
			// Right side, lower block: crowd3 clones turned 180 degrees. Columns match the right
			// upper block, and rows start from NET3 as on the left side.
			GameObject instanceObj1 = Instantiate (crowd3) as GameObject;
			instanceObj1.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));
			GameObject instanceObj2 = Instantiate (crowd3) as GameObject;
			instanceObj2.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));
			GameObject instanceObj3 = Instantiate (crowd3) as GameObject;
			instanceObj3.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));
			GameObject instanceObj4 = Instantiate (crowd3) as GameObject;
			instanceObj4.transform.rotation = (Quaternion.Euler (new Vector3(0,0,180)));

			
			if (i == 0) {
				instanceObj1.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) - 
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x, -3);
				instanceObj2.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2*2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2*3),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x, -3);
				instanceObj4.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2*4),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
					GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY/2), -3);
				
				crowdRightList.Add (instanceObj1);
				crowdRightList.Add (instanceObj2);
				crowdRightList.Add (instanceObj3);
				crowdRightList.Add (instanceObj4);
				
			} else {
				instanceObj1.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) - 
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i), -3);
				instanceObj2.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2*2),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i) - (crowdSizeY/2), -3);
				instanceObj3.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2*3),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i), -3);
				instanceObj4.transform.position = new Vector3 (ScreenWidthMax - (crowdSizeX/2*4),
					(GameObject.Find ("NET3").GetComponent <SpriteRenderer>().transform.position.y) -
						GameObject.Find ("NET3").GetComponent <SpriteRenderer>().sprite.bounds.extents.x - (crowdSizeY * i) - (crowdSizeY/2), -3);
				
				crowdRightList.Add (instanceObj1);
				crowdRightList.Add (instanceObj2);
				crowdRightList.Add (instanceObj3);
				crowdRightList.Add (instanceObj4);
			}
		}
	}

	/// <summary>
	/// Each stop method starts a coroutine for one side and returns at once; the Animators stop
	/// 0.45 seconds later. Calling one twice only disables the same Animators twice.
	/// </summary>
	public void stopTopAnim(){
		StartCoroutine (crowdTopAnimFinisher ());
	}
	public void stopRightAnim(){
		StartCoroutine (crowdRightAnimFinisher ());
	}
	public void stopDownAnim(){
		StartCoroutine (crowdDownAnimFinisher ());
	}
	public void stopLeftAnim(){
		StartCoroutine (crowdLeftAnimFinisher ());
	}

	/// <summary>
	/// Waits 0.45 seconds of scaled game time, then disables every top clone's Animator, which
	/// leaves each clone on the frame it was showing.
	/// </summary>
	IEnumerator crowdTopAnimFinisher(){
		yield return new WaitForSeconds (0.45f);
		for (int i = 0; i < crowdTopList.Count; i++) {
			// The list is read after the wait. Each clone needs an Animator: GetComponent returns
			// null otherwise, and this line throws, ending the loop with the rest still animating.
			crowdTopList[i].GetComponent<Animator>().enabled = false;
		}
	}

	IEnumerator crowdRightAnimFinisher(){
		yield return new WaitForSeconds (0.45f);
		for (int i = 0; i < crowdRightList.Count; i++) {
			crowdRightList[i].GetComponent<Animator>().enabled = false;
		}
	}

	IEnumerator crowdDownAnimFinisher(){
		yield return new WaitForSeconds (0.45f);
		for (int i = 0; i < crowdDownList.Count; i++) {
			crowdDownList[i].GetComponent<Animator>().enabled = false;
		}
	}

	IEnumerator crowdLeftAnimFinisher(){
		yield return new WaitForSeconds (0.45f);
		for (int i = 0; i < crowdLeftList.Count; i++) {
			crowdLeftList[i].GetComponent<Animator>().enabled = false;
		}
	}

	/// <summary>
	/// Start runs after Awake, so the lists are filled before the first startFlash call at 0.1
	/// seconds; after that one flash spawns every 0.1 seconds. The method is looked up by name, so
	/// renaming startFlash means changing this string too.
	/// </summary>
	void Start () {
		InvokeRepeating ("startFlash",0.1f,0.1f);
	}

	/// <summary>
	/// Picks a side with equal chance, then a clone on that side with equal chance. A clone on a
	/// side with fewer clones is therefore picked more often than one on a fuller side.
	/// </summary>
	void startFlash(){
		Vector3 objPos = new Vector3(0,0,0);

		// The int form of Random.Range excludes the upper bound, so choice is 0 to 3 and one
		// branch always runs; the zero vector is never kept.
		int choice = Random.Range (0, 4);

		if (choice == 0) {
			// The chosen list must not be empty: Random.Range(0, 0) returns 0, and indexing an
			// empty list throws. That would happen whenever this side is picked if its loops made
			// no passes.
			objPos = crowdTopList [Random.Range (0, crowdTopList.Count)].transform.position;
		} else if (choice == 1) {
			objPos = crowdRightList [Random.Range (0, crowdRightList.Count)].transform.position;
		} else if (choice == 2) {
			objPos = crowdDownList [Random.Range (0, crowdDownList.Count)].transform.position;
		} else if (choice == 3) {
			objPos = crowdLeftList [Random.Range (0, crowdLeftList.Count)].transform.position;
		}

		// Each call starts its own coroutine. With one call every 0.1 s and about 0.2 s per flash,
		// roughly two flashes are alive at once.
		StartCoroutine (flashBlink (objPos));
	}

	/// <summary>
	/// Spawns a flashLight clone at the target and toggles its renderer on and off every frame for
	/// 0.2 seconds of game time, then destroys it.
	/// </summary>
	IEnumerator flashBlink(Vector3 objPos){
		
		float t = 0f;
		float inTime= 0.2f;		
		// A local toggle, so each running flash blinks on its own schedule without sharing state
		// with overlapping flashes.
		bool isBlinking = false;
		
		// Instantiating a component clones its whole GameObject and returns the matching component
		// on the copy. The flash takes the target's z of −3.
		SpriteRenderer flash = Instantiate (flashLight, objPos , Quaternion.identity) as SpriteRenderer;
		
		// t goes from 0 to 1 over inTime seconds. At 60 frames per second deltaTime ≈ 0.0167 and t
		// rises ≈ 0.083 per frame, so the loop runs about 12 frames, six on and six off.
		while(t < 1){
			if (!isBlinking) {
				isBlinking = true;
				flash.enabled = true;
			} else if (isBlinking) {
				isBlinking = false;
				flash.enabled = false;
			}
			
			yield return null;
			
			// Dividing by inTime turns elapsed seconds into a 0-to-1 fraction. A larger inTime
			// makes the blink last longer at the same per-frame flicker.
			t += Time.deltaTime / inTime;
		}
		// Destroys the whole clone GameObject, not just its SpriteRenderer, so no empty object is
		// left behind.
		Destroy(flash.gameObject);
	}

}
