/*
 * Checks the HUD strings in Host.gui, the game-over screen with its high-score rule, and small
 * effects and helpers after loading the level.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void HudShowsScoreAndHealth()
	{
		Game.Level();
		Assert.Equal(new[] { " 0", "hp:100" }, Host.gui);
		Game.Get<PlayerController>("Player").AddPoints(12.4f);
		Game.Get<HealthHandler>("Player").TakeDamage(5f);
		Game.Run("1");
		// 12.4 points show as " 12".
		Assert.Equal(new[] { " 12", "hp:95" }, Host.gui);
	}

	[Fact]
	public void GameOverShowsFinalPointsKeepsOnlyAHigherScoreAndReturnsToTitle()
	{
		PlayerPrefs.SetInt("HighScore", 20);
		Game.Level();
		PlayerController player = Game.Get<PlayerController>("Player");
		player.AddPoints(15f);
		Game.Get<HealthHandler>("Player").TakeDamage(100f);
		Game.Run("1");
		Assert.Equal(new[] { "you died.", "15 points", "hit enter to continue", " 15", "hp:0" }, Host.gui);
		Assert.Equal(20, PlayerPrefs.GetInt("HighScore"));
		Game.Run("return");
		Assert.Equal("title", Host.scene);
		Game.Run("return");
		Game.Run("1");
		player = Game.Get<PlayerController>("Player");
		player.AddPoints(25f);
		Game.Get<HealthHandler>("Player").TakeDamage(100f);
		// Points changed after the first death are ignored: the screen and the stored HighScore
		// keep the 25 held at death, which beats the earlier 20.
		player.points = 40f;
		Game.Get<HealthHandler>("Player").TakeDamage(1f);
		Game.Run("1");
		Assert.Equal(new[] { "you died.", "25 points", "you got the high score!", "hit enter to continue", " 40", "hp:0" }, Host.gui);
		Assert.Equal(25, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void EffectsAndHelpersDoTheirParts()
	{
		Game.Level();
		Assert.Equal(3001, Game.Get<Renderer>("LightMesh").material.renderQueue);
		GameObject burst = Game.Spawn("Burst", 0f, 8f);
		Game.Run("39");
		// Partway through, the Burst's scale is 1 − (0.76 − 0.5)/0.5 = 0.48; 13 steps later it is
		// destroyed.
		Assert.Equal(1f - (0.76f - 0.5f) / 0.5f, burst.transform.localScale.x, 2);
		Game.Run("13");
		Assert.False(burst);
		Transform player = Game.Find("Player").transform;
		player.position = new Vector3(0f, 0f, 3f);
		Game.Find("Lantern").transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
		Game.Run("1");
		Assert.Equal(0f, player.position.z);
		// The player's z is pulled back to 0, and LightMeter stays unrotated although the Lantern
		// turns 90°.
		Assert.Equal(1f, Game.Find("LightMeter").transform.rotation.w, 3);
		GameManager.Singleton().AddPointsForPlayer(7f, 0);
		Assert.Equal(7f, Game.Get<PlayerController>("Player").points);
	}
}
