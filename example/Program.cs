// The host's part of Arcadey: loads level 0 and plays a key script, from the file named as the argument,
// else from standard input. A line "FRAMES [KEY,KEY,...]" holds those Unity key names for that many
// frames of 1/60 s. After each line a status line; at the end the last frame's lines go to frame.svg,
// a top view (x across, z up).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Level 0 has to be registered first: LoadLevel only queues the load, and the first
		// Engine.Step runs levels[0] to build it.
		Engine.levels[0] = Scene.Build;
		Application.LoadLevel(0);
		TextReader keys = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		int frames = 0;
		string line;
		while (!Engine.quit && (line = keys.ReadLine()) != null)
		{
			// Splitting into at most two parts leaves every key in parts[1]. A line whose first
			// word is not a number makes int.Parse throw.
			string[] parts = line.Trim().Split(' ', 2);
			// The keys stay held for every frame of the line. A bare count such as "50" releases
			// all keys.
			Engine.held = new HashSet<string>(parts.Length > 1 ? parts[1].Split(',') : new string[0]);
			// quit is checked every frame, so a quit takes effect partway through a line.
			for (int i = int.Parse(parts[0]); i > 0 && !Engine.quit; i --)
			{
				Engine.Step();
				frames ++;
			}
			Vector3 ship = Scene.ship.transform.position;
			// enemies may still be null, and null counts as no enemies.
			int enemies = GlobalArcadey.enemies == null ? 0 : GlobalArcadey.enemies.Count;
			Console.WriteLine(FormattableString.Invariant($"frame {frames} ship ({ship.x:0.00}, {ship.z:0.00}) gameOver {GlobalArcadey.gameOver} enemies {enemies} record {PlayerPrefs.GetInt("record", 0)}"));
		}

		// The 12-wide view box holds the ±5 border with a margin of 1 on each side.
		StringBuilder svg = new StringBuilder("<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"-6 -6 12 12\"><rect x=\"-6\" y=\"-6\" width=\"12\" height=\"12\"/>\n");
		foreach ((Vector3 a, Vector3 b, Color c) in GL.lines)
		{
			// SVG's y grows downward, so y is -z to put +z at the top. Colour channels from 0 to 1
			// become percentages, e.g. r 0.2 gives 20%.
			svg.AppendLine(FormattableString.Invariant($"<line x1=\"{a.x}\" y1=\"{-a.z}\" x2=\"{b.x}\" y2=\"{-b.z}\" stroke=\"rgb({c.r * 100}%,{c.g * 100}%,{c.b * 100}%)\" stroke-opacity=\"{c.a}\" stroke-width=\"0.04\" stroke-linecap=\"round\"/>"));
		}
		File.WriteAllText("frame.svg", svg.Append("</svg>\n").ToString());
	}
}
