// What a person does and sees: taps and swipes on the screen, and what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player
{
	static Vector2 ScreenPoint(Vector3 world)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(world);
		return new Vector2(v.x * Screen.width, v.y * Screen.height);
	}

	// Presses and releases the pointer where the named object is, if that is on the screen; whatever
	// lies foremost takes it.
	public static bool Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (!target) return false;
		Vector2 point = ScreenPoint(target.transform.position);
		if (point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height) return false;
		Engine.Press(point);
		Engine.Step();
		Engine.Release();
		Engine.Step();
		return true;
	}

	public static bool Swipe(string direction)
	{
		int side = Array.IndexOf(new[] { "up", "right", "down", "left" }, direction);
		if (side < 0) return false;
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 way = new[] { new Vector2(0, Screen.height), new Vector2(Screen.width, 0), new Vector2(0, -Screen.height), new Vector2(-Screen.width, 0) }[side];
		Engine.Press(centre);
		Engine.Step();
		Engine.Move((Vector3)centre + (Vector3)way / 5);
		Engine.Step();
		Engine.Release();
		Engine.Step();
		return true;
	}

	static string Round(float f) => Math.Round(f, 1).ToString(CultureInfo.InvariantCulture);

	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		// Only what a person sees: sprites at least partly in the camera's view, and not faded out.
		Bounds view = Camera.main.OrthographicBounds();
		bool InView(Bounds b) => b.min.x < view.max.x && b.max.x > view.min.x && b.min.y < view.max.y && b.max.y > view.min.y;
		var sprites = Engine.Objects.Select(o => o.GetComponent<SpriteRenderer>()).Where(r => r != null && r.enabled && r.sprite != null && r.color.a >= 0.05f && InView(r.bounds));
		foreach (var same in sprites.GroupBy(r => r.name + (r.sprite.name == r.name ? "" : " [" + r.sprite.name + "]")))
		{
			Vector3 p = same.First().transform.position;
			s.AppendLine(same.Count() > 1 ? same.Key + " x" + same.Count() : same.Key + " at (" + Round(p.x) + ", " + Round(p.y) + ")");
		}
		foreach (GUIText text in Engine.Objects.Select(o => o.GetComponent<GUIText>()).Where(t => t != null && t.enabled))
			s.AppendLine("text " + text.name + ": " + text.text);
		GameObject ring = GameObject.Find("progress");
		if (ring) s.AppendLine("ring " + Round(ring.renderer.material.GetFloat("_Cutoff")));
		s.AppendLine("sounds: " + string.Join(", ", Engine.Objects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying).Select(a => a.name)));
		s.AppendLine("time scale " + Round(Time.timeScale) + ", volume " + Round(AudioListener.volume));
		return s.ToString();
	}
}
