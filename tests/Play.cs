// Drives the scene the player builds with a person's input: taps, swipes and waits.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	static readonly float gameTimer = Controls.gameTimer;
	protected readonly StringWriter output = new StringWriter();
	protected static readonly string[] Sides = { "up", "right", "down", "left" };
	protected static readonly Vector3[] Slots = { new Vector3(0, 3.7f, 0), new Vector3(2.25f, 0, 0), new Vector3(0, -3.7f, 0), new Vector3(-2.25f, 0, 0) };

	protected Play()
	{
		Engine.Reset();
		ScoreSystem.lifeCounter = 3;
		Controls.gameTimer = gameTimer;
		Console.SetOut(output);
		Engine.Load(Scene.Build);
	}

	// Any exception a script threw while the test played fails it.
	public void Dispose() => Assert.Empty(Engine.errors);

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
	protected static Game Game => Get<Game>("Game");
	protected static bool Shown(string name) => Find(name) && Get<SpriteRenderer>(name).enabled;
	protected static bool Playing(string name) => Get<AudioSource>(name).isPlaying;
	protected static float Ring => Get<Renderer>("progress").material.GetFloat("_Cutoff");
	protected static void Wait(float seconds) => Engine.Run(seconds);
	protected static void Tap(string name) => Assert.True(Player.Tap(name), name + " is not on screen");

	protected static void Until(Func<bool> done, float seconds = 30)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < seconds * 60, "waited too long");
			Engine.Step();
		}
	}

	static float Nearest(int side) => Enumerable.Range(0, 4).Min(i => Vector3.Distance(Find("goalWalking" + i).transform.position, Slots[side]));
	// The ball flies from the centre to the net in 0.3 s, from a few frames after the swipe. A keeper is a
	// bar 1.2 long across the way it faces; one on its way between slots goes on at its pace to the slot
	// ahead. Open while no keeper comes near the ball.
	protected static bool Open(int side)
	{
		Vector3 net = Find("NET" + side).transform.position;
		float pace = Vector3.Distance(Slots[0], Slots[1]) / Game.moveTime;
		foreach (Transform keeper in Game.keeper.Select(k => k.transform))
		{
			Vector3 across = keeper.rotation * Vector3.up, way = Slots.Contains(keeper.position) ? Vector3.zero : keeper.rotation * Vector3.right;
			float stop = Slots.Select(s => s - keeper.position).Where(d => d.x * way.x + d.y * way.y > d.magnitude * 0.99f).Select(d => d.magnitude).DefaultIfEmpty(0).Min();
			for (float t = 0; t < 0.35f; t += 1 / 60f)
			{
				Vector3 ball = net * Math.Min(t / 0.3f, 1) - keeper.position - way * Math.Min(pace * (t + 0.05f), stop);
				float along = Math.Clamp(ball.x * across.x + ball.y * across.y, -0.6f, 0.6f);
				if ((ball - across * along).magnitude < 0.5f) return false;
			}
		}
		return true;
	}
	protected static bool Blocked(int side) => Nearest(side) < 0.01f;

	// Kicks once the keepers leave the lane free, and waits for the ball to arrive.
	protected static void Score(int side)
	{
		Until(() => Open(side));
		Player.Swipe(Sides[side]);
		Wait(0.5f);
	}

	protected static void Saved(int side)
	{
		Until(() => Blocked(side));
		Player.Swipe(Sides[side]);
		Wait(0.5f);
	}

	protected static int ShownArrow() => Enumerable.Range(0, 4).FirstOrDefault(i => Find("arrow" + i), -1);

	// Kicks through a bonus arrow shown for under 1.5 s, so it is still there when the ball arrives,
	// and gives the points of that kick; plain goals meanwhile keep the shot timer from running out.
	protected static int ArrowGoal(out int side)
	{
		side = ShownArrow();
		for (float shownAt = float.MinValue; ; Engine.Step())
		{
			if (ShownArrow() != side) shownAt = Time.timeSinceLevelLoad;
			side = ShownArrow();
			if (side >= 0 && Time.timeSinceLevelLoad - shownAt < 1.5f && Open(side))
			{
				int score = ScoreSystem.score;
				Player.Swipe(Sides[side]);
				Wait(0.5f);
				return ScoreSystem.score - score;
			}
			int plain = Enumerable.Range(0, 4).FirstOrDefault(s => Open(s) && !Find("arrow" + s), -1);
			if (Ring > 0.8f && plain >= 0)
			{
				Score(plain);
				// An arrow that came up during that kick is of unknown age: wait for the next.
				if (ShownArrow() != side) { side = ShownArrow(); shownAt = float.MinValue; }
			}
		}
	}

	protected static void Menu() => Wait(4);

	protected static void Tutorial()
	{
		for (int side = 0; side < 4; side++) Score(side);
		Until(() => !Find("tutorial"), 2);
	}

	// A first game: the menu, play, the tutorial, and the match once "good luck" has faded.
	protected static void Match()
	{
		Menu();
		Tap("play");
		Wait(0.5f);
		Tutorial();
		Wait(2.1f);
	}

	// A first game with one goal, ended by the timer: its score becomes the best.
	protected static int FirstGame()
	{
		Match();
		Score(1);
		TimeOut();
		return PlayerPrefs.GetInt("HighScore");
	}

	protected static void SecondGame()
	{
		Tap("play");
		Wait(0.5f);
		Tap("skip");
		Wait(2.2f);
	}

	protected static void TimeOut() => Until(() => !Find("level"), Controls.gameTimer + 2);
}
