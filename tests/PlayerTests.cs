/*
 * Plays player input through Game.Run and checks scene changes, movement and its clips, aim
 * weights from the mouse, firing, weapon switching and carrying the lantern.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void TitleResetsTheGameEnterStartsTheLevelEscapeQuits()
	{
		Game.Level();
		// Loading the title clears GameManager's lantern; return loads scene "1" and escape sets
		// Host.quit.
		Host.Load("title");
		Game.Run("1");
		Assert.Null(GameManager.Singleton().lantern);
		Game.Run("return");
		Assert.Equal("1", Host.scene);
		Host.Load("title");
		Game.Run("escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void RunsJumpsFallsAndLandsWithTheirClips()
	{
		Game.Level();
		Animation clips = Game.Get<Animation>("PlayerModel");
		Transform player = Game.Find("Player").transform;
		Game.Run("20 right");
		// Running right moves 0.1 per step: 20 steps reach x 2.
		Assert.Equal(2f, player.position.x, 3);
		Assert.True(clips.IsPlaying("run") && clips.IsPlaying("featherMove"));
		Game.Run("1 jump");
		Assert.True(clips.IsPlaying("jump"));
		Game.Run("15");
		Assert.True(player.position.y > 2f && clips.IsPlaying("fall"));
		CharacterController body = Game.Get<CharacterController>("Player");
		// Steps until grounded, then one more before y is 0 and idle plays.
		do
		{
			Game.Run("1");
		}
		while (!body.isGrounded);
		Game.Run("1");
		Assert.Equal(0f, player.position.y, 3);
		Assert.True(clips.IsPlaying("idle"));
		PlayerAnimation animation = Game.Get<PlayerAnimation>("Player");
		Game.Run("1 right");
		// Fading in jump while running clears isRunning and stops idle.
		animation.FadeInAnim("jump", 0.1f);
		Assert.False(animation.isRunning);
		Assert.True(clips.IsPlaying("jump") && !clips.IsPlaying("idle"));
	}

	[Fact]
	public void AimFollowsTheMouse()
	{
		Game.Level();
		Animation clips = Game.Get<Animation>("PlayerModel");
		Game.Run("10 " + Game.Mouse(3f, 4.5f));
		// Game.Mouse(3, 4.5) aims at 45°, so lookUp and lookForward each get 0.5. The mount
		// position fits 0.6 along 45° from (0, 1.5): 0.6 × cos 45° ≈ 0.4243.
		Assert.Equal(0.5f, clips["lookUp"].weight, 3);
		Assert.Equal(0.5f, clips["lookForward"].weight, 3);
		Assert.Equal(0f, clips["lookDown"].weight, 3);
		Vector3 weapon = Game.Find("WeaponMount").transform.position;
		Assert.Equal(0.4243f, weapon.x, 3);
		Assert.Equal(1.9243f, weapon.y, 3);
		Game.Run("60 " + Game.Mouse(-3f, 1.5f));
		// Aiming level to the left gives lookForward 1 and turns the model and Blaster to face −x.
		Assert.Equal(1f, clips["lookForward"].weight, 3);
		Assert.True((Game.Find("PlayerModel").transform.rotation * new Vector3(0f, 0f, 1f)).x < -0.7f);
		Assert.True((Game.Find("Blaster(Clone)").transform.rotation * new Vector3(0f, 0f, 1f)).x < -0.99f);
	}

	[Fact]
	public void LookWeightsFoldTheAngleForPlayerAndEnemy()
	{
		Game.Level();
		Game.Get<PlayerAnimation>("Player").SetLookDegreesAngle(-45f);
		Animation clips = Game.Get<Animation>("PlayerModel");
		Assert.Equal(new[] { 0.5f, 0f, 0.5f }, new[] { clips["lookForward"].weight, clips["lookUp"].weight, clips["lookDown"].weight });
		GameObject biter = Game.Spawn("Biter", 20f, 0f);
		Game.Run("1");
		EnemyAnimations animations = Game.Get<EnemyAnimations>(biter);
		clips = Game.Get<Animation>(biter.transform.Find("BiterModel").gameObject);
		// 405° folds to 45°, weighting up and forward; 315° folds to −45°, weighting down and
		// forward.
		animations.SetLookDegreesAngle(405f);
		Assert.Equal(new[] { 0.5f, 0.5f, 0f }, new[] { clips["lookForward"].weight, clips["lookUp"].weight, clips["lookDown"].weight });
		animations.SetLookDegreesAngle(315f);
		Assert.Equal(new[] { 0.5f, 0f, 0.5f }, new[] { clips["lookForward"].weight, clips["lookUp"].weight, clips["lookDown"].weight });
	}

	[Fact]
	public void FiresTheLitOrDarkShotFromTheMuzzleAfterItsCooldown()
	{
		Game.Level();
		Game.Run("30 " + Game.Mouse(10f, 1.5f));
		Vector3 muzzle = Game.Find("Blaster(Clone)").transform.Find("Muzzle").position;
		Game.Run("1 fire");
		Projectile shot = Game.Get<Projectile>("SplodeShot(Clone)");
		Assert.Equal(muzzle.x, shot.transform.position.x, 3);
		Assert.Equal(muzzle.y, shot.transform.position.y, 3);
		Assert.Equal(8f, shot.rigidbody.velocity.x, 2);
		// A second fire right away is held by the cooldown; after 25 steps it fires again.
		Game.Run("1 fire");
		Assert.Equal(1, Game.Count("SplodeShot(Clone)"));
		Game.Run("25");
		Game.Run("1 fire");
		Assert.Equal(2, Game.Count("SplodeShot(Clone)"));
		Game.Run("80 left");
		Game.Run("1 fire");
		Assert.Equal(1, Game.Count("DarkShot(Clone)"));
	}

	[Fact]
	public void SwitchesWeaponsWrappingToTheFirst()
	{
		Game.Level();
		Game.Run("1 switch");
		Assert.Null(Game.Find("Blaster(Clone)"));
		Assert.Equal("lit", Game.Get<Renderer>("LauncherModel").material.name);
		// The second switch wraps back to the Blaster.
		Game.Run("1 switch");
		Assert.Null(Game.Find("Launcher(Clone)"));
		Assert.Equal("lit", Game.Get<Renderer>("BlasterModel").material.name);
	}

	[Fact]
	public void PicksUpAndPutsDownTheLantern()
	{
		Game.Level();
		Lantern lantern = Game.Get<Lantern>("Lantern");
		Game.Run("25 right");
		// Lantern input while jumping does nothing; after landing it picks the lantern up into
		// "hand", turned off, with the Blaster removed.
		Game.Run("1 jump lantern");
		Assert.Null(lantern.transform.parent);
		Game.Run("150");
		Game.Run("1 lantern");
		Assert.Equal("hand", lantern.transform.parent.name);
		Assert.False(lantern.IsOn());
		Assert.Null(Game.Find("Blaster(Clone)"));
		float x = lantern.transform.position.x;
		Game.Run("1 switch");
		Game.Run("20 right");
		Assert.Equal(x + 2f, lantern.transform.position.x, 3);
		// Putting it down turns it on at y 0 and brings the Blaster back.
		Game.Run("1 lantern");
		Assert.Null(lantern.transform.parent);
		Assert.True(lantern.IsOn());
		Assert.Equal(0f, lantern.transform.position.y, 3);
		Assert.NotNull(Game.Find("Blaster(Clone)"));
	}
}
