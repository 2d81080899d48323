/*
 * Drives enemy behaviour through the Game helpers. Each test reloads the level, spawns Biter or
 * Ghost prefabs at world positions and plays counted steps, some carrying input words or a
 * Game.Mouse position in the same Run string. It then checks clone counts, targets, positions,
 * health and clip weights.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void SpawnerSpawnsOnePerIntervalUpToItsTotalWhileOn()
	{
		Game.Level();
		EnemySpawner spawner = Game.Get<EnemySpawner>("BiterSpawner");
		// While isOn is false, 100 steps spawn nothing; once it is switched on, the first Biter
		// appears within one step.
		Game.Run("100");
		Assert.Equal(0, Game.Count("Biter(Clone)"));
		spawner.isOn = true;
		Game.Run("1");
		Assert.Equal(1, Game.Count("Biter(Clone)"));
		// The second clone arrives between 95 and 105 steps after the first, and 300 more steps
		// add only one, capping the count at three.
		Game.Run("95");
		Assert.Equal(1, Game.Count("Biter(Clone)"));
		Game.Run("10");
		Assert.Equal(2, Game.Count("Biter(Clone)"));
		Game.Run("300");
		Assert.Equal(3, Game.Count("Biter(Clone)"));
	}

	[Fact]
	public void BiterTakesAPlayerInRangeGhostTheLitLanternUntilItGoesOut()
	{
		Game.Level();
		// Only the Biter at x 8 is close enough to take the player; the Ghost at (12, 5) takes the
		// LightSphere while the lantern is lit.
		EnemyTargeting far = Game.Get<EnemyTargeting>(Game.Spawn("Biter", 20f, 0f));
		EnemyTargeting biter = Game.Get<EnemyTargeting>(Game.Spawn("Biter", 8f, 0f));
		EnemyTargeting ghost = Game.Get<EnemyTargeting>(Game.Spawn("Ghost", 12f, 5f));
		Game.Run("1");
		Assert.False(far.HasTarget());
		Assert.Equal("Player", biter.TargetTransform().name);
		Assert.Equal("LightSphere", ghost.TargetTransform().name);
		// Walking right and picking up the lantern puts it out, so the Ghost turns to the Player.
		Game.Run("25 right");
		Game.Run("1 lantern");
		Game.Run("1");
		Assert.Equal("Player", ghost.TargetTransform().name);
	}

	[Fact]
	public void EnemiesChaseKeepTheirDistanceBackOffHopAndStop()
	{
		Game.Level();
		GameObject biter = Game.Spawn("Biter", 8f, 0f);
		Game.Run("150");
		Assert.InRange(biter.transform.position.x, 1.9f, 2f);
		Animation clips = Game.Get<Animation>(biter.transform.Find("BiterModel").gameObject);
		// 57.29578 turns radians into degrees: with x at 2, atan2(2, -2) is 135°, so lookUp
		// expects 1 − 45/90 = 0.5.
		float angle = Mathf.Atan2(2f, -biter.transform.position.x) * 57.29578f;
		Assert.Equal(1f - Mathf.Abs(angle - 90f) / 90f, clips["lookUp"].weight, 3);
		// Put at 0.7, inside its distance, the Biter backs past 0.9 within 5 steps while playing
		// run.
		biter.transform.position = new Vector3(0.7f, 0f, 0f);
		Game.Run("5");
		Assert.True(biter.transform.position.x > 0.9f);
		Assert.True(clips.IsPlaying("run"));
		EnemyMovement movement = Game.Get<EnemyMovement>(biter);
		// StopMovingForSeconds holds it at -9; later it settles about 2 left of the player.
		movement.StartCoroutine(movement.StopMovingForSeconds(1f));
		biter.transform.position = new Vector3(-9f, 0f, 0f);
		Game.Run("45");
		Assert.Equal(-9f, biter.transform.position.x, 3);
		Game.Run("150");
		Assert.Equal(-2f, biter.transform.position.x, 1);
	}

	[Fact]
	public void SplodeKnocksAnEnemyAwayOnEitherSide()
	{
		foreach (float side in new[] { -1f, 1f })
		{
			Game.Level();
			GameObject biter = Game.Spawn("Biter", 4f * side, 0f);
			Game.Run("1 fire " + Game.Mouse(4f * side, 0.75f));
			HealthHandler health = Game.Get<HealthHandler>(biter);
			// Waits until the shot's damage lands, with health leaving 30, then expects the Biter
			// pushed more than 0.5 away from the player over 10 steps.
			while (health.Health() == 30f)
			{
				Game.Run("1");
			}
			float x = biter.transform.position.x;
			Game.Run("10");
			Assert.True(side * (biter.transform.position.x - x) > 0.5f);
		}
	}

	[Fact]
	public void EnemiesAttackWithinTheirRangeAfterTheirCooldown()
	{
		Game.Level();
		// The Biter at 2.5 is in range and the one at -2.51 just out. The one 2.4 above is inside
		// its raised minAttackDist of 2.45, so only the right one fires.
		GameObject near = Game.Spawn("Biter", 2.5f, 0f);
		GameObject far = Game.Spawn("Biter", -2.51f, 0f);
		GameObject inside = Game.Spawn("Biter", 0f, 2.4f);
		Game.Get<EnemyAttackSpawner>(inside).minAttackDist = 2.45f;
		Game.Run("1");
		Assert.Equal(1, Game.Count("EnemyShot(Clone)"));
		Assert.True(Game.Find("EnemyShot(Clone)").transform.position.x > 2f);
		Assert.True(Game.Get<Animation>(near.transform.Find("BiterModel").gameObject).IsPlaying("attack"));
		// The near Biter's shot takes 5 health within 45 steps, and its next attack takes 5 more
		// 30 steps later.
		Object.Destroy(far);
		Object.Destroy(inside);
		HealthHandler player = Game.Get<HealthHandler>("Player");
		Game.Run("45");
		Assert.Equal(95f, player.Health());
		Game.Run("30");
		Assert.Equal(90f, player.Health());
	}

	[Fact]
	public void ProjectilesHitTheOtherTeamSpawnEffectsStopAtTerrainAndSlowInLight()
	{
		Game.Level();
		GameObject biter = Game.Spawn("Biter", 6f, 0f);
		Game.Run("1 switch " + Game.Mouse(6f, 0.75f));
		Game.Run("1 fire");
		Game.Run("1");
		Assert.Equal(4f, Game.Get<Projectile>("SparkShot(Clone)").rigidbody.velocity.magnitude, 3);
		Game.Run("40");
		Assert.Equal(30f, Game.Get<HealthHandler>(biter).Health());
		Assert.True(Game.Count("Burst(Clone)") > 0 && Game.Count("HitFx(Clone)") > 0);
		// After walking left the shot is a DarkShot, which is gone within 5 steps when aimed low
		// at (-6, 0.3).
		Game.Run("80 left " + Game.Mouse(-6f, 0.3f));
		Game.Run("1 fire");
		Assert.Equal(1, Game.Count("DarkShot(Clone)"));
		Game.Run("5");
		Assert.Equal(0, Game.Count("DarkShot(Clone)"));
		Game.Run("40 " + Game.Mouse(6f, 0.75f));
		Game.Run("1 fire");
		Game.Run("30");
		Assert.Equal(20f, Game.Get<HealthHandler>(biter).Health());
	}

	[Fact]
	public void EnemyAtZeroHealthDiesGivesPointsLeavesRemainsAndGoesASecondLater()
	{
		Game.Level();
		// From 30 health, 20 damage leaves the Biter alive and 10 more kill it, crediting 10
		// points at once.
		GameObject biter = Game.Spawn("Biter", 20f, 0f);
		Game.Run("1");
		HealthHandler health = Game.Get<HealthHandler>(biter);
		health.TakeDamage(20f);
		Assert.True(Game.Get<EnemyController>(biter).IsAlive());
		health.TakeDamage(10f);
		Assert.False(Game.Get<EnemyController>(biter).IsAlive());
		Assert.Equal(10f, Game.Get<PlayerController>("Player").points);
		Game.Run("45");
		Assert.True(Game.Get<Animation>(biter.transform.Find("BiterModel").gameObject).IsPlaying("death"));
		Assert.Equal(0, Game.Count("Remains(Clone)"));
		Game.Run("10");
		Assert.False(biter);
		Assert.Equal(1, Game.Count("Remains(Clone)"));
		// A dead player ignores movement: x stays 0.
		Game.Get<HealthHandler>("Player").TakeDamage(100f);
		Game.Run("10 right");
		Assert.Equal(0f, Game.Find("Player").transform.position.x, 3);
	}
}
