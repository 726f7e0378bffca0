// The start: builds the scene, then plays it from commands typed one a line until input ends.
using System;
using System.Globalization;
using UnityEngine;

Engine.Load(Scene.Build);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	string arg = word.Length == 2 ? word[1] : null;
	if (word[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
	else if (word[0] == "tap" && arg != null) { if (!Player.Tap(arg)) Console.WriteLine(arg + " is not on screen"); }
	else if (word[0] == "swipe" && Player.Swipe(arg)) { }
	else if (line.Trim() == "key escape") { Engine.Hold(KeyCode.Escape); Engine.Step(); }
	else if (line.Trim() == "screen") Console.Write(Player.Show());
	else Console.WriteLine("unknown command: " + line.Trim());
}
