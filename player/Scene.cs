// Builds the game's scene in code, as the engine would load it from the scene file: every object
// the scripts find by name or hold in a field, with placeholder sprites (a name and a size).
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Places the object after parenting it, so x, y and z are world coordinates whatever the
	/// parent, and turn rotates it about z in degrees. The z also settles taps, because the
	/// engine's Pointer sends OnMouseDown to the hit collider with the lowest z.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0, float turn = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		go.transform.rotation = Quaternion.Euler(0, 0, turn);
		return go;
	}

	/// <summary>
	/// Gives the object a placeholder sprite sized in world units. With shown false the renderer
	/// starts disabled, so Player.Show leaves it out.
	/// </summary>
	static SpriteRenderer Show(GameObject go, string sprite, float width, float height, bool shown = true)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite(sprite, width, height);
		r.enabled = shown;
		return r;
	}

	/// <summary>
	/// The sprite takes the object's own name, so Player.Show lists it by that name with no
	/// bracketed sprite name.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent, float x, float y, float width, float height, bool shown = true, float z = 0)
	{
		GameObject go = Make(name, parent, x, y, z);
		Show(go, name, width, height, shown);
		return go;
	}

	/// <summary>
	/// Makes four frames suffixed 0 to 3: Frames("crowd1", ...) gives crowd10, crowd11, crowd12 and
	/// crowd13.
	/// </summary>
	static Sprite[] Frames(string name, float width, float height) =>
		Enumerable.Range(0, 4).Select(i => new Sprite(name + i, width, height)).ToArray();

	/// <summary>
	/// Buttons sit at z -1, in front of the z 0 sprites, so a tap over one reaches it first. The
	/// collider is enabled only when the sprite is shown, so the hidden pause and skip buttons take
	/// no taps.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, float width, float height, bool shown = true)
	{
		GameObject go = Sprite(name, parent, x, y, width, height, shown, -1);
		go.AddComponent<BoxCollider2D>().enabled = shown;
		go.AddComponent<MenuButtons>();
		return go;
	}

	static GameObject Prefab(string name, float width, float height) => Engine.Prefab(Sprite(name, null, 0, 0, width, height));

	/// <summary>
	/// The object is named with the side appended (NET0 to NET3) and tagged with the side as text,
	/// the numbering Controls writes into kicked balls' tags: 0 up, 1 right, 2 down, 3 left. The
	/// sprite keeps the plain name.
	/// </summary>
	static GameObject Goal(string name, int side, GameObject parent, float width, float height, float turn)
	{
		GameObject go = Make(name + side, parent, 0, 0, 0, turn);
		go.tag = "" + side;
		Show(go, name, width, height);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<NetAnimation>().sprites = Frames(name, width, height);
		go.AddComponent<RePosition>();
		return go;
	}

	public static void Build()
	{
		GameObject[] digits = Enumerable.Range(0, 10).Select(i => Prefab("digit" + i, 0.3f, 0.5f)).ToArray();
		// Camera.main finds the camera by the name Main Camera. An orthographic size of 5 shows 10
		// units of height; on the 1080 by 1920 screen the width is 10 × 1080 / 1920 = 5.625, the
		// width of the splash and the menu.
		GameObject camera = Make("Main Camera", null, 0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.AddComponent<Shake>();

		// Engine.Load awakens only roots that are active, so at load just the camera and the
		// splash wake. Everything under menuRoot waits until the root is set active.
		GameObject root = Make("menuRoot", null, 0, 0);
		root.SetActive(false);
		Sprite("splash", null, 0, 0, 5.625f, 10).AddComponent<Splash>().game = root;

		GameObject soundManager = Make("soundManager", root, 0, 0);
		SoundManager sound = soundManager.AddComponent<SoundManager>();
		// Each sound is a child object named after its clip, which is the name Player.Show prints
		// for it. A length of 0 makes the source loop (mainmenu, chanting); the others stop once
		// their length has played.
		AudioSource Audio(string name, float length)
		{
			AudioSource a = Make(name, soundManager, 0, 0).AddComponent<AudioSource>();
			a.clip = new AudioClip(name, length);
			a.loop = length == 0;
			return a;
		}
		sound.mainmenu = Audio("mainmenu", 0);
		sound.fail = Audio("fail", 1);
		sound.goal1 = Audio("goal1", 2);
		sound.goal2 = Audio("goal2", 2);
		sound.kick = Audio("kick", 0.5f);
		sound.whistle = Audio("whistle", 1);
		sound.chanting = Audio("chanting", 0);

		GameObject menu = Sprite("menu", root, 0, 0, 5.625f, 10, true, 2);
		GameObject soccerSprite = Sprite("soccerSprite", root, 0, 2, 3, 1.5f, true, 1);
		GameObject transparent = Sprite("transparent", root, 0, 0, 5.625f, 10, false, -3);

		GameObject gameOver = Sprite("gameOver", root, 0, 1, 4, 3, true, 1);
		GameOver panel = gameOver.AddComponent<GameOver>();
		panel.scoreArray = digits;
		panel.scoreText = Make("scoreText", gameOver, -1, 1.5f);
		panel.highScoreText = Make("highScoreText", gameOver, 1, 1.5f);
		gameOver.SetActive(false);

		GameObject play = Button("play", root, 0, -1.9f, 1.6f, 0.8f);
		play.tag = "startButton";
		GameObject soundButton = Button("sound", root, -1.6f, -3.1f, 0.8f, 0.8f);
		// The sound button starts on the noVolume picture, and this same Sprite instance goes to
		// every MenuButtons as noVolume, while each button gets its own new fullVolume.
		soundButton.GetComponent<SpriteRenderer>().sprite = new Sprite("noVolume", 0.8f, 0.8f);
		GameObject rate = Button("rate", root, 0, -3.1f, 0.8f, 0.8f);
		GameObject leaderBoard = Button("leaderBoard", root, 1.2f, -3.1f, 0.8f, 0.8f);
		Button("appprixTournament", root, 1.9f, -1.9f, 0.8f, 0.8f);
		Button("pause", root, 0, 0, 0.8f, 0.8f, false).AddComponent<RePosition>();
		Button("skip", root, 0, 0, 0.8f, 0.8f, false).AddComponent<RePosition>();

		Manager manager = Make("manager", root, 0, 0).AddComponent<Manager>();
		manager.menu = menu;
		manager.gameOver = gameOver;
		manager.playButton = play;
		manager.score = panel.scoreText.AddComponent<GUIText>();
		manager.highScore = panel.highScoreText.AddComponent<GUIText>();

		GameObject[] backgrounds = Enumerable.Range(0, 4).Select(i => Sprite("bg" + i, root, 0, 0, 5, 9, true, 5)).ToArray();
		foreach (GameObject bg in backgrounds)
		{
			bg.AddComponent<Resize>();
			bg.SetActive(false);
		}

		// The pop-up and its buttons lie at y -12 and below, outside the camera's view of -5 to 5.
		// For example, y -12 maps to viewport -0.7, so Player.Tap refuses them.
		GameObject adLogicObject = Make("adLogic", root, 0, -12, -4);
		AdLogic adLogic = adLogicObject.AddComponent<AdLogic>();
		adLogic.popUp = Sprite("popUp", adLogicObject, 0, -12, 4, 5);
		adLogic.crossBtn = Button("crossBtn", adLogicObject, 1.7f, -9.8f, 0.6f, 0.6f);
		adLogic.videoBtn = Button("playAdBtn", adLogicObject, 0, -13.5f, 1.6f, 0.8f);
		adLogic.scoreText = Make("scoreText", adLogicObject, -1, -11);
		adLogic.highScoreText = Make("highScoreText", adLogicObject, 1, -11);
		adLogic.moreToScore = Sprite("moreToScore", adLogicObject, 0, -11.8f, 3, 0.5f);
		// before and videoBtnBefore are the very sprites just put on the pop-up and the video
		// button.
		adLogic.before = adLogic.popUp.GetComponent<SpriteRenderer>().sprite;
		adLogic.after = new Sprite("after", 4, 5);
		adLogic.videoBtnBefore = adLogic.videoBtn.GetComponent<SpriteRenderer>().sprite;
		adLogic.gameResume = new Sprite("gameResume", 1.6f, 0.8f);
		adLogic.videoBtnPressed = new Sprite("videoBtnPressed", 1.6f, 0.8f);
		adLogic.centerPos = new Vector3(0, 0, -4);
		adLogic.scoreArray = digits;
		Make("UnityAdsHelper", root, 0, 0).AddComponent<UnityAdsHelper>();

		// The level must exist before this loop, which hands it to each MenuButtons.
		// GetComponentsInChildren(true) also walks inactive objects, so the hidden pause, skip and
		// ad buttons get the same references.
		GameObject level = Level(digits);
		foreach (MenuButtons b in root.transform.GetComponentsInChildren<Transform>(true).Select(t => t.GetComponent<MenuButtons>()).Where(b => b != null))
		{
			b.bg = backgrounds;
			b.levelPrefab = level;
			b.menu = menu;
			b.gameOver = gameOver;
			b.play = play;
			b.sound = soundButton;
			b.rate = rate;
			b.leaderBoard = leaderBoard;
			b.transparent = transparent.GetComponent<SpriteRenderer>();
			b.soccerSprite = soccerSprite.GetComponent<SpriteRenderer>();
			b.noVolume = soundButton.GetComponent<SpriteRenderer>().sprite;
			b.fullVolume = new Sprite("fullVolume", 0.8f, 0.8f);
		}

		// All four nets start at the origin. i % 2 * 90 turns sides 1 and 3 by 90 degrees and
		// leaves 0 and 2 unturned.
		for (int i = 0; i < 4; i++) Goal("NET", i, root, 2, 0.8f, i % 2 * 90);

		Crowd crowd = Make("Crowd", root, 0, 0).AddComponent<Crowd>();
		GameObject CrowdPrefab(int i)
		{
			GameObject go = Prefab("crowd" + i, 0.5f, 0.5f);
			go.AddComponent<CrowdAnimation>().sprites = Frames("crowd" + i, 0.5f, 0.5f);
			go.AddComponent<Animator>();
			return go;
		}
		crowd.crowd1 = CrowdPrefab(1);
		crowd.crowd2 = CrowdPrefab(2);
		crowd.crowd3 = CrowdPrefab(3);
		crowd.crowd4 = CrowdPrefab(4);
		// Instantiating a component copies its whole object and returns the copy's matching
		// component.
		crowd.flashLight = Prefab("flashLight", 0.3f, 0.3f).GetComponent<SpriteRenderer>();

		// Makes four MK and five MN sprites, the same counts as the kicked ball's
		// motivationalsKeeper and motivationalsNet arrays.
		for (int i = 0; i < 4; i++) Sprite("MK" + i, root, 0, 0, 2, 0.6f, false, -2).AddComponent<MotivationalAnimation>();
		for (int i = 0; i < 5; i++) Sprite("MN" + i, root, 0, 0, 2, 0.6f, false, -2).AddComponent<MotivationalAnimation>();
	}

	// The level that the play button instantiates, with the kicked ball and its prefabs.
	static GameObject Level(GameObject[] digits)
	{
		// The root is marked a prefab before children are attached, so instantiating it copies the
		// whole tree. References among its own objects, such as Game.keeper and Game.arrows, are
		// pointed at the copies, while outside ones such as the ball prefab stay shared.
		GameObject level = Engine.Prefab(Make("levelPrefab", null, 0, 0));
		Game game = Make("Game", level, 0, 0).AddComponent<Game>();
		game.moveTime = 1.5f;
		// The keepers are turned -90, 180, 90 and 0 degrees for sides up, right, down and left.
		game.keeper = Enumerable.Range(0, 4).Select(i => Goal("goalWalking", i, level, 0.4f, 1.2f, new[] { -90, 180, 90, 0 }[i])).ToArray();
		game.arrows = new GameObject[4];
		// Arrow offsets follow Controls' side order: up (0, 2), right (1.2, 0), down (0, -2), left
		// (-1.2, 0). Arrow i is turned -90 × i degrees.
		float[,] arrowAt = { { 0, 2 }, { 1.2f, 0 }, { 0, -2 }, { -1.2f, 0 } };
		for (int i = 0; i < 4; i++)
		{
			GameObject arrow = game.arrows[i] = Make("arrow" + i, level, arrowAt[i, 0], arrowAt[i, 1], -0.5f, -90 * i);
			Show(arrow, "arrow", 0.5f, 0.5f);
			arrow.AddComponent<BoxCollider2D>();
			// Each plusFive sits 1.4 times further out than its arrow, for example (0, 2.8) for
			// the up arrow.
			arrow.AddComponent<ArrowFadeOut>().child = Sprite("plusFive", arrow, arrowAt[i, 0] * 1.4f, arrowAt[i, 1] * 1.4f, 0.5f, 0.3f);
			arrow.SetActive(false);
		}

		// The kicked ball holds the scene's only Rigidbody2D, and the engine tests only collider
		// pairs where one side has a body. Triggers therefore fire only between balls and other
		// colliders.
		GameObject ball = Prefab("kickedBall", 0.4f, 0.4f);
		ball.AddComponent<BoxCollider2D>();
		ball.AddComponent<Rigidbody2D>();
		BallCollision kick = ball.AddComponent<BallCollision>();
		kick.goalPost = new GameObject[4];
		kick.motivationalsKeeper = new GameObject[4];
		kick.motivationalsNet = new GameObject[5];
		kick.five = Prefab("five", 0.8f, 0.5f);
		kick.one = Prefab("one", 0.8f, 0.5f);
		kick.motivationalStarPrefab = Prefab("star", 0.3f, 0.3f);
		kick.motivationalStarPrefab.AddComponent<StarAnimation>();
		game.gameObject.AddComponent<Controls>().ballPrefab = ball;

		GameObject tutorial = Make("tutorial", level, 0, 0);
		Sprite("tutorialTop", tutorial, 0, 2.5f, 1, 1, false);
		Sprite("tutorialRight", tutorial, 1.5f, 0, 1, 1, false);
		Sprite("tutorialDown", tutorial, 0, -2.5f, 1, 1, false);
		Sprite("tutorialLeft", tutorial, -1.5f, 0, 1, 1, false);
		for (int i = 1; i <= 4; i++) Sprite("TextMessage" + i, tutorial, 0, -1, 3, 0.5f, false);
		Sprite("hand", tutorial, 0, 0, 0.5f, 0.7f, true, -1).AddComponent<HandAnimation>();
		Sprite("ballShadow", tutorial, 0, 0, 0.4f, 0.4f, true, -1).AddComponent<HandAnimation>();

		// Controls finds this resting ball by the name ball and places each new kickedBall copy at
		// its position.
		Sprite("ball", level, 0, 0, 0.4f, 0.4f);
		Sprite("goodluck", level, 0, 0, 3, 1, false, -2).AddComponent<MotivationalScaleAnim>();
		Sprite("progress", level, -2.2f, -4.4f, 0.6f, 0.6f).AddComponent<CircularProgress>();
		Sprite("ScoreBar", level, 0, 0, 1.6f, 0.5f).AddComponent<RePosition>();
		GameObject scorePos = Make("scorePos", level, 0, 3.8f, -1);
		scorePos.AddComponent<RePosition>();
		// Where RePosition puts the row on this screen, as a scene saved at this size holds it: ScoreSystem
		// remembers the last icon's place before that layout runs.
		GameObject lives = Make("lives", level, 1.8f, 3.8f, -1);
		lives.AddComponent<RePosition>();

		ScoreSystem score = game.gameObject.AddComponent<ScoreSystem>();
		score.scoreText = scorePos.AddComponent<GUIText>();
		// The three lives sit at x 1.4, 1.8 and 2.2. Their backgrounds take the same places at z
		// 0.1, just behind them.
		score.lives = Enumerable.Range(0, 3).Select(i => Sprite("life" + i, lives, 1.4f + 0.4f * i, 3.8f, 0.3f, 0.3f)).ToArray();
		score.livesBg = Enumerable.Range(0, 3).Select(i => Sprite("lifeBg" + i, lives, 1.4f + 0.4f * i, 3.8f, 0.3f, 0.3f, true, 0.1f)).ToArray();
		score.cube = Prefab("dot", 0.15f, 0.15f);
		score.highScoreText = Sprite("highScoreText", level, 0, 2.5f, 2, 0.5f, true, -2);
		score.highScoreText.SetActive(false);
		return level;
	}
}
