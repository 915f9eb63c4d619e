// One short test for each thing the player does, through the example's scene.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void StartShowsTheShipBorderStarsAndTheSavedRecord()
	{
		// New also plays two frames, building and starting the scene.
		Game.New(1, 4242);
		Assert.Equal(Vector3.zero, Game.ship.transform.position);
		Assert.Contains((new Vector3(-5f, 0f, -5f), new Vector3(5f, 0f, -5f), new Color(1f, 1f, 1f, 1f)), GL.lines);
		Assert.Equal(100, GlobalArcadey.cam.renderers.Count(r => r.col.a == 0.1f));
		Assert.Equal(1, Game.Characters(Game.ship.scoreDisp));
		// Each displayed character is a child renderer: score 0 gives one, record 4242 gives four.
		Assert.Equal(4, Game.Characters(Game.ship.recordDisp));
	}

	[Fact]
	public void KeysPushTheShipWhichFacesItsMotionAndBouncesOffTheBorder()
	{
		Game.New(1);
		Transform ship = Game.ship.transform;
		Game.Play(20, "up");
		Assert.True(ship.position.z > 0.5f);
		Assert.Equal(0f, ship.position.x);
		// Its local forward, mapped to world space, points along +z, its motion.
		Assert.True((ship.TransformPoint(Vector3.forward) - ship.position).z > 0.99f);
		Assert.True(Game.PlayUntil(() => ship.position.z == 5f, "w"));
		Game.Play(5);
		// Five idle frames carry it back below 4.8, a bounce.
		Assert.True(ship.position.z < 4.8f);
	}

	[Fact]
	public void FireSpraysBulletsWhileTheChargeLastsThenRecharges()
	{
		Game.New(1);
		// A second idle fills the charge; full shows as scale 0.2.
		Game.Play(60);
		Transform indicator = Game.ship.fireIndicator.transform;
		Assert.InRange(indicator.localScale.x, 0.19f, 0.21f);
		Game.Play(6, "x");
		Assert.InRange(indicator.localScale.x, 0.05f, 0.15f);
		Assert.NotEmpty(Game.Bullets);
		// Left shift fires too, draining the charge to the indicator's empty scale of 0.001.
		Game.Play(20, "left shift");
		Assert.Equal(0.001f, indicator.localScale.x);
		// About one shot every two frames over 26 frames of firing.
		Assert.InRange(Game.Sounds("shoot"), 11, 13);
		Game.Play(30);
		Assert.InRange(indicator.localScale.x, 0.09f, 0.11f);
	}

	[Fact]
	public void EnemiesAppearEveryPoint15SecondsThenGoLiveAndChase()
	{
		Game.New(1);
		Game.Play(60);
		Assert.Equal(4, GlobalArcadey.enemies.Count);
		EnemyScript first = GlobalArcadey.enemies[0];
		Vector3 spawnedAt = first.transform.position;
		// Its one-second spawn time has not run out.
		Assert.Equal("spawn", first.state);
		Game.Play(40);
		Assert.Equal("live", first.state);
		Assert.True(Vector3.Distance(first.transform.position, Vector3.zero) < Vector3.Distance(spawnedAt, Vector3.zero));
	}

	[Fact]
	public void BulletsPopLiveEnemies()
	{
		Game.New(1);
		Game.Play(120);
		List<EnemyScript> live = GlobalArcadey.enemies.FindAll(e => e.state == "live");
		Game.Play(30, "x");
		// A formerly live enemy is dead and, destroyed, compares equal to null.
		Assert.Contains(live, e => e.state == "dead" && e == null);
		Assert.NotEqual(0, Game.Sounds("pop"));
	}

	[Fact]
	public void TouchingALiveEnemyEndsTheGame()
	{
		Game.New(1);
		// Idle, the ship waits until a chasing enemy reaches it.
		Assert.True(Game.PlayUntil(() => GlobalArcadey.gameOver));
		Assert.NotEqual(0, Game.Sounds("boom"));
		Vector3 ship = Game.ship.transform.position;
		List<Vector3> enemies = GlobalArcadey.enemies.ConvertAll(e => e.transform.position);
		Quaternion view = Game.ship.camHolder.transform.rotation;
		// The reset prompt appears about a second after game over and is gone a second later.
		Game.Play(62);
		Assert.Equal(12, Game.Characters(Game.ship.resetText));
		Game.Play(60);
		Assert.Equal(0, Game.Characters(Game.ship.resetText));
		Assert.Equal(ship, Game.ship.transform.position);
		// Ship and enemies stay frozen after game over, while the camera holder's rotation still
		// changes.
		Assert.Equal(enemies, GlobalArcadey.enemies.ConvertAll(e => e.transform.position));
		Assert.NotEqual(view, Game.ship.camHolder.transform.rotation);
	}

	[Fact]
	public void TheScoreCountsTenASecondAndABeatenRecordIsKept()
	{
		Game.New(1, 5);
		// With New's two frames this makes 120 frames, 2 s, so the score already beats 5 and is
		// saved.
		Game.Play(118);
		int record = PlayerPrefs.GetInt("record", 0);
		Assert.True(record > 5);
		Game.Play(60);
		// Exactly ten more a second later.
		Assert.Equal(record + 10, PlayerPrefs.GetInt("record", 0));
		Assert.Equal(2, Game.Characters(Game.ship.scoreDisp));
		Game.Play(1, "r");
		record = PlayerPrefs.GetInt("record", 0);
		Game.Play(3);
		Assert.Equal(1, Game.Characters(Game.ship.scoreDisp));
		Assert.Equal(record.ToString().Length, Game.Characters(Game.ship.recordDisp));
		Assert.Equal(record, PlayerPrefs.GetInt("record", 0));
	}

	[Fact]
	public void FireRestartsOnlyOnceDeadForMoreThanASecond()
	{
		Game.New(1);
		Assert.True(Game.PlayUntil(() => GlobalArcadey.gameOver));
		ShipScript dead = Game.ship;
		// One idle frame, so x next is a fresh press.
		Game.Play(1);
		Game.Play(30, "x");
		Assert.True(GlobalArcadey.gameOver);
		Game.Play(40);
		// More than a second dead, a single press restarts.
		Game.Play(1, "left shift");
		int record = PlayerPrefs.GetInt("record", 0);
		Game.Play(3);
		Assert.False(GlobalArcadey.gameOver);
		// A rebuilt level means a new ship.
		Assert.NotSame(dead, Game.ship);
		Assert.Equal(1, Game.Characters(Game.ship.scoreDisp));
		Assert.Equal(record, PlayerPrefs.GetInt("record", 0));
	}

	[Fact]
	public void EscapeEndsTheProgram()
	{
		Game.New(1);
		string keys = Path.GetTempFileName();
		// Escape quits on its first frame: 10 + 1 = 11 frames, and the last line is never read.
		File.WriteAllLines(keys, new[] { "10 up", "5 escape", "50" });
		Program.Main(new[] { keys });
		Assert.True(Engine.quit);
		Assert.Contains("frame 11 ship", Game.Printed);
		Assert.DoesNotContain("frame 61", Game.Printed);
	}

	[Fact]
	public void EveryVectorRendererIsDrawnAfterTheCameraRendersUntilDestroyed()
	{
		Game.New(1);
		Game.Play(18);
		List<VectorRenderer> renderers = GlobalArcadey.cam.renderers;
		// the border, the ship, its fire indicator, 100 stars, and "0" as score and record
		Assert.Equal(105, renderers.Count);
		Assert.Equal(4 + 3 + 3 + 100 + 5 + 5, GL.lines.Count);
		VectorRenderer zero = renderers.Find(r => r.transform.parent == Game.ship.scoreDisp.transform);
		// The score now has more than one digit, so the old zero is destroyed and the camera's
		// next post-render drops it.
		Game.Play(50);
		Assert.True(zero == null);
		Assert.DoesNotContain(zero, renderers);
	}
}
