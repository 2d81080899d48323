/*
 * Measures the lantern's energy as LightSphere's x scale × 100 and checks its drain, feeding,
 * meter text and the lit material on what stands in the light, plus the shrine's effects.
 */
using UnityEngine;
using Xunit;

public class LanternTests
{
	[Fact]
	public void LightDrainsScalesShowsItsMeterAndLightsWhatEntersIt()
	{
		Game.Level();
		Transform light = Game.Find("LightSphere").transform;
		float energy = light.localScale.x * 100f;
		Game.Run("100");
		// 100 steps drain 2 energy, and the meter shows the rounded value.
		Assert.Equal(energy - 2f, light.localScale.x * 100f, 2);
		Assert.Equal(Mathf.RoundToInt(energy - 2f).ToString(), Game.Get<TextMesh>("LightMeter").text);
		Assert.True(Game.Get<PlayerController>("Player").isLit);
		Assert.Equal("lit", Game.Get<Renderer>("PlayerModel").material.name);
		GameObject biter = Game.Spawn("Biter", 12f, 0f);
		Game.Run("1");
		Renderer skin = Game.Get<Renderer>(biter.transform.Find("BiterModel").gameObject);
		// A Biter outside the light has no material name and gets "lit" once it walks in.
		Assert.Null(skin.material.name);
		Game.Run("200");
		Assert.Equal("lit", skin.material.name);
		Game.Run("150 left");
		Assert.False(Game.Get<PlayerController>("Player").isLit);
		Assert.Null(Game.Get<Renderer>("PlayerModel").material.name);
	}

	[Fact]
	public void FedLightGainsATenthMore()
	{
		Game.Level();
		Transform light = Game.Find("LightSphere").transform;
		float energy = light.localScale.x * 100f;
		Game.Get<Lantern>("Lantern").FeedPoints(20f);
		Game.Run("1");
		// Feeding 20 adds a tenth more, 22, less one step's drain of 0.02.
		Assert.Equal(energy + 22f - 0.02f, light.localScale.x * 100f, 3);
	}

	[Fact]
	public void ShrineWakesSpawnersFeedsLanternAndPlayerAndLetsGo()
	{
		Game.Level();
		EnemySpawner spawner = Game.Get<EnemySpawner>("BiterSpawner");
		Game.Run("25 right");
		Game.Run("1 lantern");
		Game.Run("30 right");
		// Carried right, the lantern wakes both spawners only after the second 30 steps.
		Assert.False(spawner.isOn);
		Game.Run("30 right");
		Assert.True(spawner.isOn && Game.Get<EnemySpawner>("GhostSpawner").isOn);
		Game.Run("1 lantern");
		Transform light = Game.Find("LightSphere").transform;
		float energy = light.localScale.x * 100f;
		PlayerController player = Game.Get<PlayerController>("Player");
		float points = player.points;
		Game.Run("50");
		Assert.Equal(points + 5f, player.points, 3);
		// Over 50 steps at the shrine the player gains 5 points and the lantern 5.5 energy, less a
		// drain of 1. The full and empty weights split by points/100.
		Assert.Equal(energy + 5.5f - 1f, light.localScale.x * 100f, 2);
		Animation clips = Game.Get<Animation>("ShrineModel");
		Assert.Equal(1f - player.points / 100f, clips["full"].weight, 3);
		Assert.Equal(player.points / 100f, clips["empty"].weight, 3);
		Game.Run("1 lantern");
		points = player.points;
		Game.Run("50");
		Assert.Equal(points, player.points);
		Game.Run("60 left");
		Assert.False(spawner.isOn);
		Assert.Null(Game.Get<Lantern>("Lantern").parentShrineAura);
	}
}
