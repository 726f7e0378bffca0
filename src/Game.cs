/*
 * Runs the goalkeeper-shuffling part of a ball game. Each frame, Update first raises the
 * difficulty from the score, then runs either a scripted tutorial or random shuffles, and then
 * times a wobbling direction arrow. A shuffle is made of move coroutines, each sliding one keeper
 * into another keeper's slot. A keeper's tag holds its slot number 0 to 3, and readyToSwitch
 * counts finished moves, so a new shuffle starts only once all targetSwitch moves of the last one
 * are done. Start decides whether the tutorial runs. gameOver either offers one ad-based extra
 * chance or calls gameFinallyOver, which saves the high score and returns the scene to its
 * start-button state.
 */
using System;
using UnityEngine;
using System.Collections;

public class Game : MonoBehaviour
{
    /// <summary>
    /// The four goalkeepers, indexed 0 to 3 by returnObjectWithTag. Each tag must parse as an int
    /// slot number, or int.Parse in the switch methods throws.
    /// </summary>
    public GameObject[] keeper;
    /// <summary>
    /// Seconds one keeper move takes; move derives its speed from it. gameSpeed lowers it by 0.05
    /// per score step while it is above 0.8.
    /// </summary>
    public float moveTime;
    private float swapTime;
    /// <summary>
    /// Step counter for difficulty. fiveTable is recomputed as 5 times this, so thresholds run 5,
    /// 10, 15 and so on.
    /// </summary>
    private int tableCounter = 1;
    private bool isTableUpdated;
    public GameObject menuObj;
    public GameObject scoreObject;
    /// <summary>
    /// Number of move coroutines that have finished in the current shuffle. It starts equal to
    /// targetSwitch, so the first Update begins a shuffle at once.
    /// </summary>
    private int readyToSwitch = 2;
    /// <summary>
    /// How many moves the current shuffle started: 2 for one pair swap, 4 for two pairs or a
    /// four-way rotation.
    /// </summary>
    private int targetSwitch = 2;
    /// <summary>
    /// Random pattern choice in switchLogic, or tutorial step 0 to 3. The value 4 starts no swap.
    /// </summary>
    private int switcher = 1;
    private int fiveTable = 5;
    public GameObject buttonToShow;
    /// <summary>
    /// Four direction arrows; indices 0 and 2 wobble vertically and 1 and 3 horizontally in
    /// showArrow.
    /// </summary>
    public GameObject[] arrows;
    /// <summary>
    /// Seconds left until the next arrow appears, re-rolled between 2 and 5 after each hide.
    /// </summary>
    private float displayArrowTimer;
    /// <summary>
    /// Seconds left before the shown arrows are deactivated, rolled between 2 and 4 when an arrow
    /// appears.
    /// </summary>
    private float hideArrowTimer = 2f;
    /// <summary>
    /// True while an arrow is on screen; it switches showArrow between its show and hide
    /// countdowns.
    /// </summary>
    private bool hideArrowBool;
    public bool goodLuckShown;
    /// <summary>
    /// Tutorial progress flags read by tutorial(). Exactly one set flag picks the step; all clear
    /// ends the tutorial.
    /// </summary>
    public bool shootedUp;
    public bool shootedRight;
    public bool shootedDown;
    public bool shootedLeft;
    private Vector3 g0Pos;
    private Vector3 g1Pos;
    private Vector3 g2Pos;
    private Vector3 g3Pos;
	/// <summary>
	/// Set the first time gameOver offers the ad, so later game overs go straight to
	/// gameFinallyOver. Nothing here resets it.
	/// </summary>
	private bool apprixOnlyOneExtraChance;
	/// <summary>
	/// Ad zone passed to UnityAdsHelper.isReady in gameOver.
	/// </summary>
	private string zoneID = String.Empty;

    // Use this for initialization
    private void Start()
    {
        // The first arrow appears 2 to 5 seconds after start.
        displayArrowTimer = UnityEngine.Random.Range(2f, 5f);
        // Puts the tutorial on its first step, which swaps slots 0 and 1.
        shootedUp = true;
        // No tutorial object in the scene means play starts directly: the good-luck state is set,
        // the timer ring starts from Controls.gameTimer, pause is enabled and the match sounds
        // begin.
        if (GameObject.Find("tutorial") == null)
        {
            GameObject.Find("Game").GetComponent<Game>().goodLuckShown = true;
            GameObject.Find("progress").GetComponent<CircularProgress>().StartCircularProgress(Controls.gameTimer);
            goodLuckShown = true;
            GameObject.Find("pause").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("pause").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("soundManager").SendMessage("aWhistlePlay");
            GameObject.Find("soundManager").SendMessage("aChantingPlay2");
            GameObject.Find("Game").GetComponent<Controls>().goodLuckIsRemoved = true;
        }
        else
        {
            // GetInt returns 0 when the key is missing. So on the first tutorial run the skip
            // button stays hidden and the key is set to 1; later runs show it.
            if (PlayerPrefs.GetInt("skip") == 1)
            {
                GameObject.Find("skip").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("skip").GetComponent<BoxCollider2D>().enabled = true;
                g0Pos = GameObject.Find("goalWalking0").transform.position;
                g1Pos = GameObject.Find("goalWalking1").transform.position;
                g2Pos = GameObject.Find("goalWalking2").transform.position;
                g3Pos = GameObject.Find("goalWalking3").transform.position;
            }
            else if (PlayerPrefs.GetInt("skip") == 0)
            {
                PlayerPrefs.SetInt("skip", 1);
            }
        }
    }

    //show vertical and horizontal direction arrows on over time
    private void showArrow()
    {
        // The else branch runs whenever an arrow is showing or goodLuckShown is false. During the
        // tutorial the hide timer therefore drains below zero and arrows are deactivated every
        // frame.
        if (!hideArrowBool && GameObject.Find("Game").GetComponent<Game>().goodLuckShown == true)
        {
            displayArrowTimer -= Time.deltaTime;
            if (displayArrowTimer < 0)
            {
                // The int overload of Random.Range excludes the upper bound, giving 0 to 3.
                int arrowNum = (UnityEngine.Random.Range(0, 4));
                arrows[arrowNum].SetActive(true);
                // Resets fade state and alpha on the arrow and its plusFive child, since a
                // previous showing may have left them faded.
                arrows[arrowNum].GetComponent<ArrowFadeOut>().isFaded = false;
                arrows[arrowNum].GetComponent<SpriteRenderer>().color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
                BallCollision.getChildGameObject(arrows[arrowNum], "plusFive").GetComponent<SpriteRenderer>().color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
                if (arrowNum == 0 || arrowNum == 2)
                {
                    StartCoroutine(moveArrowVertical(arrows[arrowNum]));
                }
                if (arrowNum == 1 || arrowNum == 3)
                {
                    StartCoroutine(moveArrowHorizontal(arrows[arrowNum]));
                }
                hideArrowBool = true;
                // hideArrowTimer is only re-rolled here, so after a hide it stays below zero until
                // the next arrow appears.
                hideArrowTimer = (UnityEngine.Random.Range(2f, 4f));
            }
        }
        else
        {
            hideArrowTimer -= Time.deltaTime;
            if (hideArrowTimer < 0)
            {
                hideArrowBool = false;
                for (int i = 0; i < arrows.Length; i++)
                {
                    arrows[i].SetActive(false);
                }
                displayArrowTimer = UnityEngine.Random.Range(2f, 5f);
            }
        }
    }

    //funciton to move horizontal arrow
    private IEnumerator moveArrowHorizontal(GameObject arrow)
    {
        // Runs 50 steps, 0.1 s apart, about 5 seconds in all. Each step computes the target from
        // the current position before waiting, then applies it. Even steps go right by 0.1 and odd
        // steps left by 0.1, so after 25 pairs the arrow is back where it started. The coroutine
        // lives on this component, so it keeps moving the arrow even after showArrow deactivates
        // it.
        Vector3 finalPos = new Vector3(arrow.transform.position.x + 0.1f, arrow.transform.position.y, arrow.transform.position.z);
        for (int i = 0; i < 50; i++)
        {
            if (i % 2 == 0)
            {
                finalPos = new Vector3(arrow.transform.position.x + 0.1f, arrow.transform.position.y, arrow.transform.position.z);
                yield return new WaitForSeconds(0.10f);
                arrow.transform.position = finalPos;

            }
            else
            {
                finalPos = new Vector3(arrow.transform.position.x - 0.1f, arrow.transform.position.y, arrow.transform.position.z);
                yield return new WaitForSeconds(0.10f);
                arrow.transform.position = finalPos;
            }
        }

    }

    //funciton to move vertical arrow
    private IEnumerator moveArrowVertical(GameObject arrow)
    {
        // Same 50-step, 0.1-second wobble as moveArrowHorizontal, but along y: up 0.1 on even
        // steps and down 0.1 on odd ones, ending at the start height.
        Vector3 finalPos = new Vector3(arrow.transform.position.x + 0.1f, arrow.transform.position.y, arrow.transform.position.z);
        for (int i = 0; i < 50; i++)
        {
            if (i % 2 == 0)
            {
                finalPos = new Vector3(arrow.transform.position.x, arrow.transform.position.y + 0.1f, arrow.transform.position.z);
                yield return new WaitForSeconds(0.10f);
                arrow.transform.position = finalPos;
            }
            else
            {
                finalPos = new Vector3(arrow.transform.position.x, arrow.transform.position.y - 0.1f, arrow.transform.position.z);
                yield return new WaitForSeconds(0.10f);
                arrow.transform.position = finalPos;
            }
        }
    }
    //move function for goalkeeper to different position 
    private IEnumerator move(GameObject keeper, Vector3 finalPos, Quaternion finalRotation, int finalTag)
    {
        // Slides keeper to finalPos over moveTime seconds, then sets the facing rotation and tag
        // for slot finalTag and counts itself as finished in readyToSwitch.
        Transform k1 = keeper.transform;
        // Constant speed makes every move take moveTime whatever the distance. For example, a
        // distance of 2 with moveTime 1 gives 2 units per second.
        float speed = Vector3.Distance(k1.position, finalPos) / moveTime;
        Vector3 v_diff = (finalPos - k1.position);
        // Points the keeper along its path while it travels; moving straight up from (0,0) to
        // (0,2) gives atan2 of 90 degrees.
        float atan2 = Mathf.Atan2(v_diff.y, v_diff.x);
        k1.rotation = Quaternion.Euler(0f, 0f, atan2 * Mathf.Rad2Deg);
        keeper.GetComponent<NetAnimation>().play();
        // MoveTowards lands exactly on the target once it is within one step, so this equality
        // test ends the loop. A zero distance skips the loop entirely.
        while (k1.position != finalPos)
        {
            k1.position = Vector3.MoveTowards(k1.position, finalPos, speed * Time.deltaTime);
            yield return 0;
        }
        k1.position = finalPos;
        // Final facing is fixed per slot: 0 is -90 degrees, 1 is 180, 2 is 90 and 3 is 0. Other
        // values keep the travel rotation.
        if (finalTag == 0)
        {
            k1.rotation = Quaternion.Euler(new Vector3(0f, 0f, -90));
        }
        else if (finalTag == 1)
        {
            k1.rotation = Quaternion.Euler(new Vector3(0f, 0f, 180));
        }
        else if (finalTag == 2)
        {
            k1.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90));
        }
        else if (finalTag == 3)
        {
            k1.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0));
        }
        // The tag changes only now, at arrival, so returnObjectWithTag still finds keepers by
        // their old slot while moves are in flight.
        keeper.tag = String.Empty + finalTag;
        keeper.GetComponent<NetAnimation>().stop();
        // switchLogic and tutorial compare this count with targetSwitch to know the whole shuffle
        // has landed.
        readyToSwitch++;

    }

    //switch goalkeper for two
    private void switchGoalkeeperPair(GameObject keeper1, GameObject keeper2)
    {
        #region getpositionsinglepair
        // Both slots are read before either coroutine starts, so each keeper heads for the other's
        // starting position and tag.
        Vector3 k2Pos = keeper2.transform.position;
        Vector3 k1Pos = keeper1.transform.position;
        Quaternion k2Rot = keeper2.transform.rotation;
        Quaternion k1Rot = keeper1.transform.rotation;
        int k2Tag = int.Parse(keeper2.tag);
        int k1Tag = int.Parse(keeper1.tag);
        #endregion
        StartCoroutine(move(keeper1, k2Pos, k2Rot, k2Tag));
        StartCoroutine(move(keeper2, k1Pos, k1Rot, k1Tag));
    }

    //switch goalkeeper for two and two in clockwise position
    private void switchGoalkeeperPairClockwise(GameObject keeper1, GameObject keeper2, GameObject keeper3, GameObject keeper4)
    {
        #region getpositionforfourgoalkeeperclockwise
        // Rotates one slot forward: keeper1 takes keeper2's slot, keeper2 takes keeper3's, keeper3
        // takes keeper4's, and keeper4 takes keeper1's. All four are captured before any move
        // starts.
        Vector3 k2Pos = keeper2.transform.position;
        Vector3 k3Pos = keeper3.transform.position;
        Vector3 k4Pos = keeper4.transform.position;
        Vector3 k1Pos = keeper1.transform.position;
        Quaternion k2Rot = keeper2.transform.rotation;
        Quaternion k3Rot = keeper3.transform.rotation;
        Quaternion k4Rot = keeper4.transform.rotation;
        Quaternion k1Rot = keeper1.transform.rotation;
        int k2Tag = int.Parse(keeper2.tag);
        int k3Tag = int.Parse(keeper3.tag);
        int k4Tag = int.Parse(keeper4.tag);
        int k1Tag = int.Parse(keeper1.tag);
        #endregion
        StartCoroutine(move(keeper1, k2Pos, k2Rot, k2Tag));
        StartCoroutine(move(keeper2, k3Pos, k3Rot, k3Tag));
        StartCoroutine(move(keeper3, k4Pos, k4Rot, k4Tag));
        StartCoroutine(move(keeper4, k1Pos, k1Rot, k1Tag));
    }

    //switch goalkeper for two and two in anticlockwise
    private void switchGoalkeeperPairAntiClockwise(GameObject keeper1, GameObject keeper2, GameObject keeper3, GameObject keeper4)
    {
        #region getpositionforfourgoalkeeperanticlockwise
        // Rotates one slot backward: keeper1 takes keeper4's slot, keeper2 takes keeper1's,
        // keeper3 takes keeper2's, and keeper4 takes keeper3's. The local names refer to the
        // destination of each keeper, not to its source.
        Vector3 k2Pos = keeper4.transform.position;
        Vector3 k3Pos = keeper1.transform.position;
        Vector3 k4Pos = keeper2.transform.position;
        Vector3 k1Pos = keeper3.transform.position;
        Quaternion k2Rot = keeper4.transform.rotation;
        Quaternion k3Rot = keeper1.transform.rotation;
        Quaternion k4Rot = keeper2.transform.rotation;
        Quaternion k1Rot = keeper3.transform.rotation;
        int k2Tag = int.Parse(keeper4.tag);
        int k3Tag = int.Parse(keeper1.tag);
        int k4Tag = int.Parse(keeper2.tag);
        int k1Tag = int.Parse(keeper3.tag);
        #endregion
        StartCoroutine(move(keeper1, k2Pos, k2Rot, k2Tag));
        StartCoroutine(move(keeper2, k3Pos, k3Rot, k3Tag));
        StartCoroutine(move(keeper3, k4Pos, k4Rot, k4Tag));
        StartCoroutine(move(keeper4, k1Pos, k1Rot, k1Tag));
    }

    //return GameObject with tag passed in param. tag is position of goalkeeper
    private GameObject returnObjectWithTag(int tag)
    {
        // Linear search of the four keepers by slot tag. It logs and returns null when no keeper
        // holds that slot.
        for (int i = 0; i < 4; i++)
        {
            if (keeper[i].tag == string.Empty + tag)
            {
                return keeper[i];
            }
        }
        Debug.Log("unexpectedlly Reached here");
        return null;
    }

    //for increasing difficulty level
    private void gameSpeed()
    {
        // Once moveTime equals exactly 0.8f, the flag is never set again, so neither the timer nor
        // the threshold changes any more.
        if (ScoreSystem.score >= fiveTable && isTableUpdated == false)
        {
            if(moveTime!=0.8f)
            isTableUpdated = true;
        }
        // One step per frame. With a threshold of 5 and counter 1, reaching a score of 5 trims
        // moveTime and the game timer, then moves the counter to 2 and the threshold to 10. A
        // score that jumps past several thresholds catches up over several frames.
        if (isTableUpdated == true)
        {
            if (moveTime > 0.8f)
            {
                moveTime = moveTime - 0.05f;
            }
            // Controls.gameTimer is lowered by 1 per step but never below 4.
            if (Controls.gameTimer > 4)
            {
                Controls.gameTimer--;
            }
            tableCounter++;
            fiveTable = 5 * tableCounter;
            isTableUpdated = false;
        }
    }

    //show video ad or move directly to game over
    private void gameOver()
    {
        // The ad is offered only when an ad is ready, the score is below the stored high score and
        // no ad was offered yet. Otherwise the game ends at once.
        if (UnityAdsHelper.isReady(zoneID) == true && ScoreSystem.score < PlayerPrefs.GetInt("HighScore", 0) && !apprixOnlyOneExtraChance)
        {
            apprixOnlyOneExtraChance = true;

            GameObject.Find("adLogic").SendMessage("enable");
        }
        else
        {
            gameFinallyOver();
        }
    }

    //for increasing score life by watching video add
    private void oneMoreChance()
    {
        // Switches the ad popup to its after-view and gives the player an extra life through
        // ScoreSystem.
        GameObject.Find("adLogic").SendMessage("changePopUpToAfter");
        GameObject.Find("Game").GetComponent<ScoreSystem>().lifeIncrement();
    }

    //call game over sound play leader board and other activity
    private void gameFinallyOver()
    {
        // Ends the round: saves and reports a new high score, posts the score, clears balls and
        // the level, and restores the start-button state.
        GameObject.Find("soundManager").SendMessage("afailPlay");
        GameObject.Find("transparent").GetComponent<SpriteRenderer>().enabled = true;
        // The leaderboard report reads HighScore back from PlayerPrefs inside the callback, after
        // it has been saved just above. It is sent only when authentication succeeds.
        if (ScoreSystem.score > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", ScoreSystem.score);
            Debug.Log("new highscore " + PlayerPrefs.GetInt("HighScore", 0));
            // authenticate user:
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    Debug.Log("connected to ur id on play services");
                    Social.ReportScore(PlayerPrefs.GetInt("HighScore", 0), "YOUR_LEADERBOARD_ID", success =>
                    {
                    });
                }
                else
                {
                    Debug.Log("unable to connect ur id on play services");
                }
            });
        }
		Appprix.PostScore(ScoreSystem.score.ToString());
        // Lives are reset to 3 for the next game.
        ScoreSystem.lifeCounter = 3;
        // The balls are destroyed, then the list is cleared, so Controls holds no destroyed
        // entries.
        foreach (GameObject temp in GameObject.Find("Game").GetComponent<Controls>().ballList)
        {
            Destroy(temp);
        }
        GameObject.Find("Game").GetComponent<Controls>().ballList.Clear();
        Destroy(GameObject.Find("level"));
        Destroy(GameObject.Find("ball"));
        GameObject.Find("manager").GetComponent<Manager>().SendMessage("gameOverState");
        GameObject.Find("soundManager").SendMessage("aMainMenuPlay");
        GameObject.Find("soundManager").SendMessage("audioChantingStop");
        // Retagging the play object is what lets it act as the start button again.
        GameObject.Find("play").tag = "startButton";
        GameObject.Find("play").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("pause").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("pause").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("sound").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("sound").GetComponent<BoxCollider2D>().enabled = true;
        // The rate, leaderboard and tournament buttons are shown only on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            GameObject.Find("rate").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("rate").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("leaderBoard").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("leaderBoard").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("appprixTournament").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("appprixTournament").GetComponent<BoxCollider2D>().enabled = true;
        }
        // Stops and hides the motivational sprites MK0 to MK3 and MN0 to MN4.
        for (int i = 0; i < 4; i++)
        {
            GameObject.Find("MK" + i).GetComponent<MotivationalAnimation>().StopAnim();
            GameObject.Find("MK" + i).GetComponent<SpriteRenderer>().enabled = false;
        }
        for (int i = 0; i < 5; i++)
        {
            GameObject.Find("MN" + i).GetComponent<MotivationalAnimation>().StopAnim();
            GameObject.Find("MN" + i).GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    //genrate switch logic while playing
    private void switchLogic()
    {
        // A new shuffle starts only after every move of the previous one has landed.
        if (readyToSwitch == targetSwitch)
        {
            // The count is zeroed before any move starts, so it counts only this shuffle's moves.
            readyToSwitch = 0;
            // Picks 0, 1 or 2: a single pair swap, two pair swaps at once, or a four-way rotation.
            switcher = UnityEngine.Random.Range(0,3);
            if (switcher == 0)
            {
                // One adjacent pair swaps, so two moves are expected: slots 0-1, 2-3, 1-2 or 0-3.
                targetSwitch = 2;
                switcher = UnityEngine.Random.Range(0, 4);
                // Keepers are looked up by slot before starting any move; tags stay unchanged
                // until each move lands.
                GameObject t0 = returnObjectWithTag(0);
                GameObject t1 = returnObjectWithTag(1);
                GameObject t2 = returnObjectWithTag(2);
                GameObject t3 = returnObjectWithTag(3);
                if (switcher == 0)
                {
                    switchGoalkeeperPair(t0, t1);
                }
                else if (switcher == 1)
                {
                    switchGoalkeeperPair(t2, t3);
                }
                else if (switcher == 2)
                {
                    switchGoalkeeperPair(t1, t2);
                }
                else if (switcher == 3)
                {
                    switchGoalkeeperPair(t0, t3);
                }

            }
            else if (switcher == 1)
            {
                // Two disjoint pairs swap at once, 0-1 with 2-3 or 0-3 with 2-1, so four moves are
                // expected.
                targetSwitch = 4;
                switcher = UnityEngine.Random.Range(0, 2);
                GameObject tb0 = returnObjectWithTag(0);
                GameObject tb1 = returnObjectWithTag(1);
                GameObject tb2 = returnObjectWithTag(2);
                GameObject tb3 = returnObjectWithTag(3);
                if (switcher == 0)
                {

                    switchGoalkeeperPair(tb0, tb1);
                    switchGoalkeeperPair(tb2, tb3);

                }
                else if (switcher == 1)
                {
                    switchGoalkeeperPair(tb0, tb3);
                    switchGoalkeeperPair(tb2, tb1);
                }
            }
            else if (switcher == 2)
            {
                // All four keepers shift one slot, forward or backward, so four moves are
                // expected.
                targetSwitch = 4;
                switcher = UnityEngine.Random.Range(0, 2);
                GameObject tc0 = returnObjectWithTag(0);
                GameObject tc1 = returnObjectWithTag(1);
                GameObject tc2 = returnObjectWithTag(2);
                GameObject tc3 = returnObjectWithTag(3);
                if (switcher == 0)
                {

                    switchGoalkeeperPairClockwise(tc0, tc1, tc2, tc3);

                }
                else if (switcher == 1)
                {
                    switchGoalkeeperPairAntiClockwise(tc0, tc1, tc2, tc3);
                }
            }
        }
    }

    //first tutorial
    private void tutorial()
    {
        // Same gating as switchLogic, but the swap is scripted by the shooted flags instead of
        // random.
        if (readyToSwitch == targetSwitch)
        {
            readyToSwitch = 0;
            // switcher starts at 0, so a flag combination that matches no step falls back to
            // swapping slots 0 and 1.
            switcher = 0;
            if (switcher == 0)
            {
                targetSwitch = 2;
                if (shootedUp == true 
					&& shootedLeft == false 
					&& shootedDown == false 
					&& shootedRight == false
				)
                {
                    switcher = 0;
					// The enabled check makes the hint appear and fade in only once per step. The
					// swap itself repeats every round until the flags change.
					if(GameObject.Find("tutorialTop").GetComponent<SpriteRenderer>().enabled==false){
	                    GameObject.Find("tutorialTop").GetComponent<SpriteRenderer>().enabled = true;
	                    StartCoroutine(fadeIN(GameObject.Find("tutorialTop")));
	
	                    GameObject.Find("tutorialRight").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("tutorialDown").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("tutorialLeft").GetComponent<SpriteRenderer>().enabled = false;
	                    // The first text message is shown only on Android.
	                    if (Application.platform == RuntimePlatform.Android)
	                    {
	                        GameObject.Find("TextMessage1").GetComponent<SpriteRenderer>().enabled = true;
	                    }
	                    GameObject.Find("TextMessage2").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage3").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage4").GetComponent<SpriteRenderer>().enabled = false;
					}
                }
                if (shootedUp == false 
					&& shootedLeft == false 
					&& shootedDown == false 
					&& shootedRight == true
				)
                {
                    switcher = 1;
					if(GameObject.Find("tutorialRight").GetComponent<SpriteRenderer>().enabled==false){
						GameObject.Find("tutorialTop").GetComponent<SpriteRenderer>().enabled = false;
	
	                    GameObject.Find("tutorialRight").GetComponent<SpriteRenderer>().enabled = true;
	                    StartCoroutine(fadeIN(GameObject.Find("tutorialRight")));
	
	                    GameObject.Find("tutorialDown").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("tutorialLeft").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage1").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage2").GetComponent<SpriteRenderer>().enabled = true;
	                    GameObject.Find("TextMessage3").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage4").GetComponent<SpriteRenderer>().enabled = false;
					}
                }
                if (shootedUp == false 
					&& shootedLeft == false 
					&& shootedDown == true 
					&& shootedRight == false
				)
                {
                    switcher = 2;
					if(GameObject.Find("tutorialDown").GetComponent<SpriteRenderer>().enabled==false){
						GameObject.Find("tutorialTop").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("tutorialRight").GetComponent<SpriteRenderer>().enabled = false;
	
	                    GameObject.Find("tutorialDown").GetComponent<SpriteRenderer>().enabled = true;
	                    StartCoroutine(fadeIN(GameObject.Find("tutorialDown")));
	
	                    GameObject.Find("tutorialLeft").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage1").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage2").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage3").GetComponent<SpriteRenderer>().enabled = true;
	                    GameObject.Find("TextMessage4").GetComponent<SpriteRenderer>().enabled = false;
					}
                }
                if (shootedUp == false 
					&& shootedLeft == true 
					&& shootedDown == false 
					&& shootedRight == false
				)
                {
                    switcher = 3;
					if(GameObject.Find("tutorialLeft").GetComponent<SpriteRenderer>().enabled==false){
						GameObject.Find("tutorialTop").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("tutorialRight").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("tutorialDown").GetComponent<SpriteRenderer>().enabled = false;
	
	                    GameObject.Find("tutorialLeft").GetComponent<SpriteRenderer>().enabled = true;
	                    StartCoroutine(fadeIN(GameObject.Find("tutorialLeft")));
	
	                    GameObject.Find("TextMessage1").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage2").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage3").GetComponent<SpriteRenderer>().enabled = false;
	                    GameObject.Find("TextMessage4").GetComponent<SpriteRenderer>().enabled = true;
					}
                }

                // All flags clear ends the tutorial. switcher 4 starts no move, so readyToSwitch
                // stays at 0 and switchLogic starts nothing until resetSwitch sets it back to 2.
                if (shootedUp == false 
					&& shootedLeft == false 
					&& shootedDown == false 
					&& shootedRight == false 
					&& goodLuckShown == false 
					&& goodLuckShown == false
				)
                {
                    goodLuckShown = true;
                    Destroy(GameObject.Find("tutorial"));
                    GameObject.Find("goodluck").GetComponent<SpriteRenderer>().enabled = true;
                    switcher = 4;
                    GameObject.Find("skip").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("skip").GetComponent<BoxCollider2D>().enabled = false;
                }


                GameObject t0 = returnObjectWithTag(0);
                GameObject t1 = returnObjectWithTag(1);
                GameObject t2 = returnObjectWithTag(2);
                GameObject t3 = returnObjectWithTag(3);
                if (switcher == 0)
                {
                    switchGoalkeeperPair(t0, t1);
                }
                else if (switcher == 1)
                {
                    switchGoalkeeperPair(t1, t2);
                }
                else if (switcher == 2)
                {
                    switchGoalkeeperPair(t2, t3);
                }
                else if (switcher == 3)
                {
                    switchGoalkeeperPair(t0, t3);
                }
            }
        }
    }

    
	/// <summary>
	/// Sets the finished-move count back to 2. A new shuffle begins on the next Update only if
	/// targetSwitch is also 2.
	/// </summary>
	public void resetSwitch(){
		readyToSwitch=2;
	}
    //skip button click function
    private void skip()
    {
        // Acts only while the tutorial is running. goodLuckShown is left false, so once the
        // tutorial object is gone Update runs neither tutorial nor switchLogic until other code
        // sets it.
        if (goodLuckShown == false)
        {
            Destroy(GameObject.Find("tutorial"));
            GameObject.Find("skip").GetComponent<SpriteRenderer>().enabled =false;
            GameObject.Find("skip").GetComponent<BoxCollider2D>().enabled = false;
            switcher = 4;
            GameObject.Find("goodluck").GetComponent<SpriteRenderer>().enabled = true;

        }
    }
    // Update is called once per frame
    private void Update()
    {
        // Order per frame: difficulty first, then the tutorial step or random shuffle, then the
        // arrow timers.
        gameSpeed();
        // The tutorial runs only while its object exists; after it is destroyed and before
        // goodLuckShown is set, neither branch runs.
        if (goodLuckShown == false && GameObject.Find("tutorial") != null)
        {
            tutorial();
        }
        else if (goodLuckShown == true)
        {
            switchLogic();
        }
        showArrow();
    }

    IEnumerator fadeIN(GameObject obj) {
        // Starts the sprite fully transparent. Alpha then rises by 0.01 per frame, about 100
        // frames in all.
        obj.transform.GetComponent<SpriteRenderer>().color = new Color(obj.transform.GetComponent<SpriteRenderer>().color.r, obj.transform.GetComponent<SpriteRenderer>().color.g, obj.transform.GetComponent<SpriteRenderer>().color.b, 0f);
            
        for(float i=0f;i<1.0f;i+=0.01f)
        {
            // Checked each frame because the tutorial objects can be destroyed while the fade
            // runs; Unity reports destroyed objects as null.
            if (obj != null)
            {
                obj.transform.GetComponent<SpriteRenderer>().color = new Color(obj.transform.GetComponent<SpriteRenderer>().color.r, obj.transform.GetComponent<SpriteRenderer>().color.g, obj.transform.GetComponent<SpriteRenderer>().color.b, i);
            }
            yield return null;
        }
        if (obj != null)
        {
            // Finishes fully opaque white, replacing whatever tint the sprite had.
            obj.transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

}
