// The rules that play rests on: spawning, popping and the bullets' life.
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void ASpawningEnemyOnTheShipIsHarmlessUntilItGoesLive()
	{
		Game.New(1);
		// After 34 frames the first enemy exists and is still spawning.
		Game.Play(32);
		EnemyScript enemy = GlobalArcadey.enemies[0];
		enemy.transform.position = Game.ship.transform.position;
		// Fifty frames on the ship, still within its spawn second, do no harm.
		Game.Play(50);
		Assert.Equal("spawn", enemy.state);
		Assert.False(GlobalArcadey.gameOver);
		Game.Play(20);
		Assert.True(GlobalArcadey.gameOver);
	}

	[Fact]
	public void TheBombPopsTheLiveEnemiesAroundItAndAPlainEnemyPopsAlone()
	{
		Game.New(1);
		Game.Play(150);
		EnemyScript[] live = GlobalArcadey.enemies.FindAll(e => e.state == "live").ToArray();
		EnemyScript spawning = GlobalArcadey.enemies.Find(e => e.state == "spawn");
		live[0].enemyType = 3;
		// Bomb in a corner, a live and a spawning enemy each 1.0 from it, another live one far
		// across.
		live[0].transform.position = new Vector3(4.5f, 0f, 4.5f);
		live[1].transform.position = new Vector3(4.5f, 0f, 3.5f);
		spawning.transform.position = new Vector3(3.5f, 0f, 4.5f);
		live[2].transform.position = new Vector3(-4.5f, 0f, -4.5f);
		// One multipop for the bomb and one pop for the live neighbour; the spawning one is
		// spared.
		live[0].Pop();
		Assert.Equal(1, Game.Sounds("multipop"));
		Assert.Equal(1, Game.Sounds("pop"));
		Assert.True(live[0] == null && live[1] == null);
		Assert.Equal("spawn", spawning.state);
		Assert.Equal("live", live[2].state);
		live[2].Pop();
		Assert.Equal(2, Game.Sounds("pop"));
		Assert.Equal(1, Game.Sounds("multipop"));
	}

	[Fact]
	public void BulletsPassSpawningEnemiesAndAreDestroyedBeyondTheBorder()
	{
		Game.New(1);
		Game.Play(60);
		Game.Play(2, "x");
		BulletScript bullet = Game.Bullets[0].GetComponent<BulletScript>();
		EnemyScript spawning = GlobalArcadey.enemies.FindLast(e => e.state == "spawn");
		// Placed where the bullet will be next frame, at distance 0, yet a spawning enemy is
		// passed.
		spawning.transform.position = bullet.transform.position + bullet.moveVec * Time.deltaTime;
		Game.Play(1);
		Assert.False(spawning == null || bullet == null);
		// Within 45 frames every bullet has left the square and been destroyed.
		Game.Play(45);
		Assert.Empty(Game.Bullets);
	}
}
