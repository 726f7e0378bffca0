/*
 * Drives one shot ball, which each frame heads for the net whose tag matches its own tag, "0" to
 * "3". A goalkeeper hit stops the steering and knocks the ball away with a random force. Once
 * goodLuckShown is set, a keeper hit also takes a life, and it shows a keeper message. A net hit
 * scores and restarts the timer, shows a net message with a point sprite and stars, stops that
 * side's crowd animation, advances the Game's shot-direction flags and destroys the ball. Passing
 * an arrow fades it; an arrow still active when the ball reaches its net makes the goal worth 5
 * instead of 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallCollision : MonoBehaviour {

	public GameObject[] goalPost;
	GameObject finalBallPos;
	float speedVertical;
	float speedHorizontal;
	float deflectionSpeed;
	/// <summary>
	/// Guards every keeper and net trigger, so each ball is handled at most once.
	/// </summary>
	bool gotHit;

	public GameObject[] motivationalsKeeper;
	public GameObject[] motivationalsNet;
	/// <summary>
	/// The "five" or "one" sprite shown under the net message; it is only created while
	/// goodLuckShown is set.
	/// </summary>
	GameObject motivationalPoint;
	public GameObject five;
	public GameObject one;
	public GameObject motivationalStarPrefab;

	void Start () {
		init();
	}
	

	void init(){

		// Nets are looked up by name, NET0 upward, for as many slots as the inspector array has;
		// the comment below gives each index's side.
		for(int i=0;i<goalPost.Length;i++){
			goalPost[i] = GameObject.Find("NET" + i);
		}

		//0 = top
		//1 = right
		//2 = bottom
		//3 = left

		speedVertical = Vector3.Distance(transform.position, goalPost[0].transform.position)/0.3f;
		// Dividing each distance by 0.3 makes the ball reach the top or right net in 0.3 seconds.
		// Tags 2 and 3 reuse these speeds, so they take 0.3 seconds only if the bottom and left
		// nets are equally far away.
		speedHorizontal = Vector3.Distance(transform.position, goalPost[1].transform.position)/0.3f;
		deflectionSpeed = 80;

		for(int i=0; i<motivationalsKeeper.Length; i++){
			motivationalsKeeper[i] = GameObject.Find("MK" + i);
		}

		for(int i=0; i<motivationalsNet.Length; i++){
			motivationalsNet[i] = GameObject.Find("MN" + i);
		}
	}


	void OnTriggerEnter2D(Collider2D other){
		// Compares the collider's name against all four suffixes. Arrows are faded even after a
		// keeper hit, but only once each, because isFaded is checked.
		for(int i=0; i<4; i++){
			if(other.gameObject.name == "goalWalking" + i && !gotHit){
				triggeredByGoalKeepers(other);
			}

			if(other.gameObject.name == "NET" + i && !gotHit){
				triggeredByGoalPosts(i, other);
			}

			if(other.gameObject.name == "arrow" + i && !other.gameObject.GetComponent<ArrowFadeOut>().isFaded){
				other.gameObject.GetComponent<ArrowFadeOut>().fadeOut(other);
			}
		}
	}

	void triggeredByGoalKeepers(Collider2D other){
		GameObject.Find("soundManager").SendMessage("afailPlay");

		// These loops assume at least four keeper and five net messages, which init fills by name.
		for(int i=0; i<4; i++){
			motivationalsKeeper[i].GetComponent<SpriteRenderer>().enabled = false;
			motivationalsKeeper[i].GetComponent<MotivationalAnimation>().StopAnim();
		}
		for(int i=0; i<5; i++){
			motivationalsNet[i].GetComponent<SpriteRenderer>().enabled = false;
			motivationalsNet[i].GetComponent<MotivationalAnimation>().StopAnim();
		}
		Destroy(motivationalPoint);

		gotHit = true;
		deflect();

		// A life is taken only once goodLuckShown is set.
		if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			GameObject.Find("Game").GetComponent<ScoreSystem>().lifeReducer();
		}

		Camera.main.GetComponent<Shake>().shakeMe();
		motivationalKeeperDisplay(other);
	}

	void motivationalKeeperDisplay(Collider2D other){
		// Range with ints excludes the upper bound, so one of the four keeper messages, 0 to 3, is
		// picked.
		int rand = UnityEngine.Random.Range(0, 4);
		motivationalsKeeper[rand].GetComponent<SpriteRenderer>().enabled = true;
		motivationalsKeeper[rand].GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);

		// The message is placed 0.1 below the top net, 1.2 left of the right net, 0.1 above the
		// bottom net or 1.2 right of the left net, depending on the ball's tag.
		if(gameObject.tag == "0"){
			motivationalsKeeper[rand].transform.position = new Vector3(goalPost[0].transform.position.x, goalPost[0].transform.position.y - 0.1f, other.transform.position.z);
		}
		if(gameObject.tag == "1"){
			motivationalsKeeper[rand].transform.position = new Vector3(goalPost[1].transform.position.x - 1.2f, goalPost[1].transform.position.y, other.transform.position.z);
		}
		if(gameObject.tag == "2"){
			motivationalsKeeper[rand].transform.position = new Vector3(goalPost[2].transform.position.x, goalPost[2].transform.position.y + 0.1f, other.transform.position.z);
		}
		if(gameObject.tag == "3"){
			motivationalsKeeper[rand].transform.position = new Vector3(goalPost[3].transform.position.x + 1.2f, goalPost[3].transform.position.y, other.transform.position.z);
		}
		motivationalsKeeper[rand].GetComponent<MotivationalAnimation>().playAnim(null);
	}

	void triggeredByGoalPosts(int i, Collider2D other){

		GameObject.Find("soundManager").SendMessage("aGoalPlay");
		
		if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			GameObject.Find("progress").GetComponent<CircularProgress>().StopCoroutine("RadialProgress");
			GameObject.Find("progress").GetComponent<CircularProgress>().StartCircularProgress(Controls.gameTimer);
		}

		// GameObject.Find returns only active objects, and ArrowFadeOut deactivates its arrow
		// after fading, so the 5 points go only to shots whose arrow is still showing. At
		// lifeCounter 0 no points are added, but the display is still refreshed.
		if(GameObject.Find("arrow" + i)){
			if(ScoreSystem.lifeCounter != 0){
				ScoreSystem.score = ScoreSystem.score + 5;
			}
			GameObject.Find("Game").GetComponent<ScoreSystem>().ScoreUpdates();
		}
		else{
			// Without an active arrow the goal scores 1, and only after goodLuckShown is set.
			if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
				if(ScoreSystem.lifeCounter != 0){
					ScoreSystem.score ++;
				}
				GameObject.Find("Game").GetComponent<ScoreSystem>().ScoreUpdates();
			}
		}

		other.gameObject.GetComponent<NetAnimation>().NetAnim();
		motivationalNetDisplay(other, i);
		CrowdAnim();
		// The ball is destroyed after a goal, so it cannot trigger again.
		Destroy(gameObject);
	}

	/// <summary>
	/// Stops the crowd animation on the side matching the ball's tag.
	/// </summary>
	void CrowdAnim(){
		if(gameObject.tag == "0"){
			for(int i=0; i<GameObject.Find("Crowd").GetComponent<Crowd>().crowdTopList.Count; i++){
				GameObject.Find("Crowd").GetComponent<Crowd>().crowdTopList[i].GetComponent<CrowdAnimation>().stopAnim();
			}
		}
		if(gameObject.tag == "1"){
			for(int i=0; i<GameObject.Find("Crowd").GetComponent<Crowd>().crowdRightList.Count; i++){
				GameObject.Find("Crowd").GetComponent<Crowd>().crowdRightList[i].GetComponent<CrowdAnimation>().stopAnim();
			}
		}
		if(gameObject.tag == "2"){
			for(int i=0; i<GameObject.Find("Crowd").GetComponent<Crowd>().crowdDownList.Count; i++){
				GameObject.Find("Crowd").GetComponent<Crowd>().crowdDownList[i].GetComponent<CrowdAnimation>().stopAnim();
			}
		}
		if(gameObject.tag == "3"){
			for(int i=0; i<GameObject.Find("Crowd").GetComponent<Crowd>().crowdLeftList.Count; i++){
				GameObject.Find("Crowd").GetComponent<Crowd>().crowdLeftList[i].GetComponent<CrowdAnimation>().stopAnim();
			}
		}
	}

	void attachStarMotivational(Collider2D other, GameObject obj){
		// Spawns 10 to 15 stars at the net, and each one is handed the message object for its
		// animation.
		int rand = UnityEngine.Random.Range(10, 16);
		for(int i=0; i<rand; i++){
			GameObject TempStarMotivational = Instantiate(motivationalStarPrefab, other.transform.position, Quaternion.identity) as GameObject;
			TempStarMotivational.GetComponent<StarAnimation>().playAnim(obj);
		}
	}

	void motivationalNetDisplay(Collider2D other, int i){
		int rand = UnityEngine.Random.Range(0, 5);

		// Keeper messages are hidden by disabling their MotivationalAnimation component, while net
		// messages are stopped through StopAnim.
		for(int j=0; j<4; j++){
			motivationalsKeeper[j].GetComponent<SpriteRenderer>().enabled = false;
			motivationalsKeeper[j].GetComponent<MotivationalAnimation>().enabled = false;
		}
		for(int j=0; j<5; j++){
			motivationalsNet[j].GetComponent<SpriteRenderer>().enabled = false;
			motivationalsNet[j].GetComponent<MotivationalAnimation>().StopAnim();
		}
		Destroy(motivationalPoint);


		if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			motivationalsNet[rand].GetComponent<SpriteRenderer>().enabled = true;
			motivationalsNet[rand].GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}



		// The point sprite follows the scoring rule in triggeredByGoalPosts: five while arrow i is
		// active, otherwise one, and none before goodLuckShown.
		if(GameObject.Find("arrow" + i) && GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			motivationalPoint = Instantiate(five, Vector3.zero, Quaternion.identity) as GameObject;
		}
		else if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			motivationalPoint = Instantiate(one, Vector3.zero, Quaternion.identity) as GameObject;
		}

		if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			motivationalPoint.GetComponent<SpriteRenderer>().enabled = true;
			motivationalPoint.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}

		if(gameObject.tag == "0"){
			if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
				motivationalsNet[rand].transform.position = new Vector3(goalPost[0].transform.position.x, goalPost[0].transform.position.y - 0.1f, other.transform.position.z);
				// Stacks the point sprite directly under the message, using localScale.y as each
				// sprite's height: a message at y 3 with scale 1 and a point with scale 0.5 put
				// the point at 3 - 0.5 - 0.25 = 2.25.
				motivationalPoint.transform.position = new Vector3(goalPost[0].transform.position.x, motivationalsNet[rand].transform.position.y - motivationalsNet[rand].transform.localScale.y / 2 - motivationalPoint.transform.localScale.y / 2, motivationalsNet[rand].transform.position.z);
				attachStarMotivational(other, motivationalsNet[rand]);
			}
			// Each goal passes the turn to the next side: a top goal sets shootedRight, right sets
			// shootedDown, bottom sets shootedLeft, and a left goal only clears shootedLeft.
			GameObject.Find("Game").GetComponent<Game>().shootedUp = false;
			GameObject.Find("Game").GetComponent<Game>().shootedRight = true;
		}
		if(gameObject.tag == "1"){
			if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
				motivationalsNet[rand].transform.position = new Vector3(goalPost[1].transform.position.x - 1.2f, goalPost[1].transform.position.y, other.transform.position.z);
				motivationalPoint.transform.position = new Vector3(motivationalsNet[rand].transform.position.x, motivationalsNet[rand].transform.position.y - motivationalsNet[rand].transform.localScale.y / 2 - motivationalPoint.transform.localScale.y / 2, motivationalsNet[rand].transform.position.z);
				attachStarMotivational(other, motivationalsNet[rand]);
			}
			GameObject.Find("Game").GetComponent<Game>().shootedRight = false;
			GameObject.Find("Game").GetComponent<Game>().shootedDown = true;
		}
		if(gameObject.tag == "2"){
			if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
				// The bottom message sits a full unit above the net, not the 0.1 used for keeper
				// messages.
				motivationalsNet[rand].transform.position = new Vector3(goalPost[2].transform.position.x, goalPost[2].transform.position.y + 1, other.transform.position.z);
				motivationalPoint.transform.position = new Vector3(goalPost[2].transform.position.x, motivationalsNet[rand].transform.position.y - motivationalsNet[rand].transform.localScale.y / 2 - motivationalPoint.transform.localScale.y / 2, motivationalsNet[rand].transform.position.z);
				attachStarMotivational(other, motivationalsNet[rand]);
			}
			GameObject.Find("Game").GetComponent<Game>().shootedDown = false;
			GameObject.Find("Game").GetComponent<Game>().shootedLeft = true;
		}
		if(gameObject.tag == "3"){
			if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
				motivationalsNet[rand].transform.position = new Vector3(goalPost[3].transform.position.x + 1.2f, goalPost[3].transform.position.y, other.transform.position.z);
				motivationalPoint.transform.position = new Vector3(motivationalsNet[rand].transform.position.x, motivationalsNet[rand].transform.position.y - motivationalsNet[rand].transform.localScale.y / 2 - motivationalPoint.transform.localScale.y / 2, motivationalsNet[rand].transform.position.z);
				attachStarMotivational(other, motivationalsNet[rand]);
			}
			GameObject.Find("Game").GetComponent<Game>().shootedLeft = false;
		}

		if(GameObject.Find("Game").GetComponent<Game>().goodLuckShown){
			motivationalsNet[rand].GetComponent<MotivationalAnimation>().playAnim(motivationalPoint);
		}
	}

	/// <summary>
	/// Searches fromGameObject and all its children, inactive ones included, and returns the first
	/// object with the given name, or null.
	/// </summary>
	public static GameObject getChildGameObject(GameObject fromGameObject, string withName) {
	    Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
	    foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
	    return null;
	}
	
	void Update () {
		MoveBall();
	}
	void MoveBall(){
		// After gotHit the ball is no longer steered, and only the force from deflect moves it.
		if(tag == "0" && !gotHit){
			finalBallPos = returnGoalPostWithTag(tag);
			transform.position = Vector3.MoveTowards(transform.position, finalBallPos.transform.position, speedVertical * Time.deltaTime);
		}

		if(tag == "1" && !gotHit){
			finalBallPos = returnGoalPostWithTag(tag);
			transform.position = Vector3.MoveTowards(transform.position, finalBallPos.transform.position, speedHorizontal * Time.deltaTime);
		}
		if(tag == "2" && !gotHit){
			finalBallPos = returnGoalPostWithTag(tag);
			transform.position = Vector3.MoveTowards(transform.position, finalBallPos.transform.position, speedVertical * Time.deltaTime);
		}
		if(tag == "3" && !gotHit){
			finalBallPos = returnGoalPostWithTag(tag);
			transform.position = Vector3.MoveTowards(transform.position, finalBallPos.transform.position, speedHorizontal * Time.deltaTime);
		}
	}

	/// <summary>
	/// Returns the net whose tag equals the ball's tag; it logs and returns null when none of the
	/// four matches.
	/// </summary>
	GameObject returnGoalPostWithTag(string tag){
		
		for(int i=0; i<4; i++){
			if(goalPost[i].tag == tag){
				return goalPost[i];
			}
			
		}
		
		UnityEngine.Debug.Log("unexpectedlly Reached here");
		
		return null;
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so the destruction is held back while timeScale is 0.
	/// </summary>
	IEnumerator destroyer(float wait){
		yield return new WaitForSeconds(wait);
		Destroy(gameObject);
	}

	void deflect(){
		// Picks one of three directions, all pointing away from the net the ball was heading for.
		// For tag 0, the top net, the force is down-left, straight down or down-right, with 80 on
		// each axis it uses.
		int value = UnityEngine.Random.Range(0, 3);

		if(value == 0){
			if(gameObject.tag == "0"){
				gameObject.rigidbody2D.AddForce(new Vector2(-deflectionSpeed, -deflectionSpeed));
			}

			if(gameObject.tag == "1"){
				gameObject.rigidbody2D.AddForce(new Vector2(-deflectionSpeed, deflectionSpeed));
			}
			
			if(gameObject.tag == "2"){
				gameObject.rigidbody2D.AddForce(new Vector2(deflectionSpeed, deflectionSpeed));
			}

			if(gameObject.tag == "3"){
				gameObject.rigidbody2D.AddForce(new Vector2(deflectionSpeed, -deflectionSpeed));
			}
		}
		if(value == 1){
			if(gameObject.tag == "0"){
				gameObject.rigidbody2D.AddForce(new Vector2(0, -deflectionSpeed));
			}
			
			if(gameObject.tag == "1"){
				gameObject.rigidbody2D.AddForce(new Vector2(-deflectionSpeed, 0));
			}
			
			if(gameObject.tag == "2"){
				gameObject.rigidbody2D.AddForce(new Vector2(0, deflectionSpeed));
			}
			
			if(gameObject.tag == "3"){
				gameObject.rigidbody2D.AddForce(new Vector2(deflectionSpeed, 0));
			}
		}
		if(value == 2){
			if(gameObject.tag == "0"){
				gameObject.rigidbody2D.AddForce(new Vector2(deflectionSpeed, -deflectionSpeed));
			}
			
			if(gameObject.tag == "1"){
				gameObject.rigidbody2D.AddForce(new Vector2(-deflectionSpeed, -deflectionSpeed));
			}
			
			if(gameObject.tag == "2"){
				gameObject.rigidbody2D.AddForce(new Vector2(-deflectionSpeed, deflectionSpeed));
			}
			
			if(gameObject.tag == "3"){
				gameObject.rigidbody2D.AddForce(new Vector2(deflectionSpeed, deflectionSpeed));
			}
		}
		// The deflected ball is removed half a second later.
		StartCoroutine(destroyer(0.5f));
	}
}
