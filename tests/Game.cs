// Plays the game through the example's scene and the stand-in's frame step, keeping what it printed.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>
	/// The output, the PlayerPrefs file and the engine's statics are shared, which is why tests run
	/// one at a time.
	/// </summary>
	static StringWriter output;

	public static ShipScript ship => Scene.ship;

	public static void New(int seed, int record = 0)
	{
		// Written first so that a record left by an earlier test does not carry over.
		PlayerPrefs.SetInt("record", record);
		Random.seed = seed;
		Engine.quit = false;
		output = new StringWriter();
		System.Console.SetOut(output);
		Engine.levels[0] = Scene.Build;
		// Reset only queues the reload; the two frames below carry it out.
		GlobalArcadey.Reset();
		Play(2);
	}

	public static void Play(int frames, params string[] keys)
	{
		Engine.held = new HashSet<string>(keys);
		for (int i = 0; i < frames; i ++)
		{
			Engine.Step();
		}
	}

	public static bool PlayUntil(System.Func<bool> done, params string[] keys)
	{
		// At most 1200 frames, which is 20 s of play. The result says whether the condition was
		// ever met.
		for (int i = 0; i < 1200 && !done(); i ++)
		{
			Play(1, keys);
		}
		return done();
	}

	public static int Sounds(string name) => output.ToString().Split('\n').Count(line => line == "sfx " + name);

	public static string Printed => output.ToString();

	// The characters that a display shows, as the camera draws them.
	public static int Characters(ScoreDisplay display) => GlobalArcadey.cam.renderers.Count(r => r.transform.parent == display.transform);

	public static List<VectorRenderer> Bullets => GlobalArcadey.cam.renderers.FindAll(r => r.GetComponent<BulletScript>() != null);
}
