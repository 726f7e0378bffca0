/*
 * These tests build scene objects inside Engine.Load, advance simulated time with Engine.Run or
 * Engine.Step, and then check which sprite each renderer shows, a material value, a text position,
 * and that Engine.errors stayed empty. SPSpriteInfo is checked without the engine for its name,
 * size and sort order. CrowdTests uses the Play base class to open the menu, call each Crowd stop
 * action in turn, and watch the animators switch off.
 */
using System.Collections.Generic;
using System.Linq;
using SimpleSpritePacker;
using UnityEngine;
using Xunit;

// Scripts that no other script calls, each on an object of its own as a scene would hold it.
public class ScriptTests
{
	/// <summary>
	/// Adds the SpriteRenderer before T, with a starting sprite named after the first sprite
	/// argument or, if none is given, after the object.
	/// </summary>
	static GameObject Make<T>(string name, params string[] sprites) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprites.FirstOrDefault() ?? name, 1, 1);
		go.AddComponent<T>();
		return go;
	}

	/// <summary>
	/// Names the frames frame0 up to frame(count-1), each 1 by 1.
	/// </summary>
	static Sprite[] Frames(int count) => Enumerable.Range(0, count).Select(i => new Sprite("frame" + i, 1, 1)).ToArray();
	static string Shown(GameObject go) => go.GetComponent<SpriteRenderer>().sprite.name;

	[Fact]
	public void StandAloneScriptsAnimateAndFollow()
	{
		Engine.Reset();
		GameObject ring = null, blink = null, player = null, parent = null, label = null;
		Engine.Load(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
			ring = Make<progressTimer>("ring");
			blink = Make<BlinkArrowKeys>("keys", "up");
			blink.GetComponent<BlinkArrowKeys>().up = new Sprite("up", 1, 1);
			blink.GetComponent<BlinkArrowKeys>().down = new Sprite("down", 1, 1);
			player = Make<RensaTraAnimation>("player");
			player.GetComponent<RensaTraAnimation>().sprites = Frames(3);
			parent = new GameObject("parent");
			label = new GameObject("label");
			label.transform.parent = parent.transform;
			label.AddComponent<GUIText>();
			label.AddComponent<GuiTextMovement>();
		});
		RensaTraAnimation anim = player.GetComponent<RensaTraAnimation>();
		// At 0.1 s a frame, 0.25 s shows frame1 and 0.45 s shows frame2, which then holds as the
		// last of three frames.
		anim.play(0.1f);
		Engine.Run(0.25f);
		Assert.Equal("down", Shown(blink));
		Assert.Equal("frame1", Shown(player));
		Engine.Run(0.2f);
		Assert.Equal("up", Shown(blink));
		Assert.Equal("frame2", Shown(player));
		// Expects the elapsed 0.45 s divided by 10.1, to two decimal places.
		Assert.Equal(0.45f / 10.1f, ring.renderer.material.GetFloat("_Cutoff"), 2);
		Assert.Equal(new Vector3(0.5f, 0.7f, 10), label.transform.position);
		parent.transform.position = new Vector3(2.8125f, 3, 0);
		Engine.Step();
		Assert.Equal(new Vector3(1, 1, 10), label.transform.position);
		Engine.Run(10);
		Assert.InRange(ring.renderer.material.GetFloat("_Cutoff"), 0.04f, 0.05f);
		Assert.Equal("frame2", Shown(player));
		// Looping from frame2 reaches frame1 after 0.55 s; stopLoop keeps that frame, while play
		// then stop returns to frame0.
		anim.playLoopAnim(0.1f);
		Engine.Run(0.55f);
		Assert.Equal("frame1", Shown(player));
		anim.stopLoop();
		Engine.Run(0.3f);
		Assert.Equal("frame1", Shown(player));
		anim.play(0.1f);
		anim.stop();
		Engine.Run(0.3f);
		Assert.Equal("frame0", Shown(player));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SpriteInfoNamesSizesAndSortsByName()
	{
		// The name comes from targetSprite before source; the size comes from a texture source in
		// pixels, otherwise from sprite units times 100.
		SPSpriteInfo packed = new SPSpriteInfo { source = new Texture2D(64, 32), targetSprite = new Sprite("b", 1, 2) };
		SPSpriteInfo fromSprite = new SPSpriteInfo { source = new Sprite("c", 0.5f, 0.25f) };
		SPSpriteInfo targetOnly = new SPSpriteInfo { targetSprite = new Sprite("a", 0.1f, 0.2f) };
		SPSpriteInfo empty = new SPSpriteInfo();
		Assert.Equal("b", packed.name);
		Assert.Equal("c", fromSprite.name);
		Assert.Equal("", empty.name);
		Assert.Equal(new Vector3(64, 32, 0), (Vector3)packed.sizeForComparison);
		Assert.Equal(new Vector3(50, 25, 0), (Vector3)fromSprite.sizeForComparison);
		Assert.Equal(new Vector3(10, 20, 0), (Vector3)targetOnly.sizeForComparison);
		Assert.Equal(Vector3.zero, (Vector3)empty.sizeForComparison);
		List<SPSpriteInfo> list = new List<SPSpriteInfo> { fromSprite, packed, empty, targetOnly };
		list.Sort();
		// Sorting is by name, and the empty name comes first.
		Assert.Equal(new[] { "", "a", "b", "c" }, list.Select(i => i.name));
	}
}

public class CrowdTests : Play
{
	[Fact]
	public void CrowdStopsSwitchTheAnimatorsOffSideBySide()
	{
		Menu();
		Crowd crowd = Get<Crowd>("Crowd");
		List<GameObject>[] sides = { crowd.crowdTopList, crowd.crowdRightList, crowd.crowdDownList, crowd.crowdLeftList };
		System.Action[] stops = { crowd.stopTopAnim, crowd.stopRightAnim, crowd.stopDownAnim, crowd.stopLeftAnim };
		// Each stop leaves its side animating at 0.4 s and off by 0.5 s, while later sides keep
		// running.
		for (int i = 0; i < 4; i++)
		{
			stops[i]();
			Wait(0.4f);
			Assert.All(sides[i], c => Assert.True(c.GetComponent<Animator>().enabled));
			Wait(0.1f);
			Assert.All(sides.Take(i + 1).SelectMany(s => s), c => Assert.False(c.GetComponent<Animator>().enabled));
			Assert.All(sides.Skip(i + 1).SelectMany(s => s), c => Assert.True(c.GetComponent<Animator>().enabled));
		}
	}
}
