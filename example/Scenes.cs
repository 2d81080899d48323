// The game's two scenes, "title" and "1", built in code from the game's own scripts, with blank
// placeholder art: empty materials, named clips and bare bones.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Host.Load looks a name up with the dictionary indexer, so a scene name missing here throws
	/// KeyNotFoundException, including one a script passes to Application.LoadLevel; Program loads
	/// "title" first.
	/// </summary>
	public static void Register()
	{
		Host.scenes["title"] = Title;
		Host.scenes["1"] = Level;
	}

	static void Title()
	{
		new GameObject("Title").AddComponent<TitleScreen>();
	}

	/// <summary>
	/// Builds every object of level "1" at load time. Fields are set right after AddComponent, and
	/// that works because the host runs Awake and Start for new behaviours only at the start of the
	/// next frame.
	/// </summary>
	static void Level()
	{
		GameObject camera = Obj("Main Camera", 0f, 5f, null);
		// Obj placed the camera at y 5, and this line replaces that position. With
		// orthographicSize 10 the 600-pixel-high screen spans 20 world units, so one pixel is 1/30
		// unit and the screen centre (400, 300) maps to x 5, y 5.
		camera.transform.position = new Vector3(5f, 5f, -10f);
		camera.AddComponent<Camera>().orthographicSize = 10f;
		// Ground's box is 1 high and centred at y -0.5, so its top lies at y 0; it is 60 wide and
		// spans x -30 to 30. The wall stands at x -6.
		Terrain("Ground", 0f, -0.5f, 60f, 1f);
		Terrain("Wall", -6f, 0.5f, 1f, 1f);
		// One material, shared by the player's and the enemies' LitMaterialSwitcher.
		var lit = new Material { name = "lit" };

		// The shots are inactive prefabs that share one hit effect, and only their Instantiate
		// copies ever run. Projectile team is 0 for the player's three shots and 1 for the
		// enemy's.
		GameObject hitFx = Effect("HitFx", 0.3f, 0.15f);
		Projectile darkShot = Shot("DarkShot", 12f, 0, hitFx);
		OnHitDamage darkHit = darkShot.gameObject.AddComponent<OnHitDamage>();
		darkHit.team = 0;
		darkHit.destroyOnEnemyHit = true;
		Projectile splodeShot = Shot("SplodeShot", 8f, 0, hitFx);
		OnHitDamageSplode splode = splodeShot.gameObject.AddComponent<OnHitDamageSplode>();
		splode.team = 0;
		splode.damage = 15f;
		splode.destroyOnEnemyHit = true;
		splodeShot.gameObject.AddComponent<LightSlowed>();
		Projectile sparkShot = Shot("SparkShot", 8f, 0, hitFx);
		sparkShot.gameObject.AddComponent<OnHitSpawnObject>().spawnedObject = Effect("Burst", 1f, 0.5f);
		sparkShot.gameObject.AddComponent<LightSlowed>();
		Projectile enemyShot = Shot("EnemyShot", 6f, 1, hitFx);
		OnHitDamage enemyHit = enemyShot.gameObject.AddComponent<OnHitDamage>();
		enemyHit.damage = 5f;
		enemyHit.destroyOnEnemyHit = true;

		GameObject player = Obj("Player", 0f, 1f, null);
		player.AddComponent<CharacterController>();
		player.AddComponent<HealthHandler>().team = 0;
		GameObject playerModel = Model("PlayerModel", player.transform, "featherIdle", "featherMove", "lookUp", "lookForward", "lookDown", "run", "idle", "jump", "fall");
		Transform bone = Obj("Armature", 0f, 0f, playerModel.transform).transform;
		foreach (string boneName in new[] { "root", "spine", "spine_001", "spine_002", "spine_003", "spine_004", "spine_005", "spine_006" })
		{
			// Each pass makes the next bone a child of the previous one, so the names form one
			// chain, Armature/root/spine/…/spine_006. The root sits 0.9 up and each of the seven
			// spine bones 0.1 higher, which puts spine_006 at world y 2.6 with the player at y 1.
			bone = Obj(boneName, 0f, boneName == "root" ? 0.9f : 0.1f, bone).transform;
		}
		// The arm and head hang off spine_006, the last bone of the chain. The hand added below
		// ends at world (0.5, 2.3).
		Transform arm = Obj("arm", 0.2f, 0f, bone).transform;
		Transform head = Obj("head", 0f, 0.3f, bone).transform;
		LitMaterialSwitcher playerLit = player.AddComponent<LitMaterialSwitcher>();
		playerLit.initLitGameObjects = new[] { playerModel };
		playerLit.litMaterial = lit;
		PlayerAnimation animation = player.AddComponent<PlayerAnimation>();
		animation.playerModel = playerModel;
		animation.featherTransform = head;
		// This path must match the bone names above; Find gives null if any part is renamed.
		animation.spineTransform = playerModel.transform.Find("Armature/root/spine");
		// These names must match the clips given to Model, since the stub's Animation indexer
		// gives null for a name that was never added.
		animation.featherIdleAnimName = "featherIdle";
		animation.featherMoveAnimName = "featherMove";
		animation.lookUpAnimName = "lookUp";
		animation.lookForwardAnimName = "lookForward";
		animation.lookDownAnimName = "lookDown";
		animation.runAnimName = "run";
		animation.idleAnimName = "idle";
		animation.jumpAnimName = "jump";
		animation.fallAnimName = "fall";
		// One mount, shared by PlayerEquipment and PlayerController.
		Transform weaponMount = Obj("WeaponMount", 0f, 1.5f, player.transform).transform;
		PlayerEquipment equipment = player.AddComponent<PlayerEquipment>();
		equipment.weapons = new[] { Gun("Blaster", splodeShot, darkShot, 0.5f, 0.3f), Gun("Launcher", sparkShot, darkShot, 1f, 0.6f) };
		equipment.weaponTransform = weaponMount;
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.playerModel = playerModel;
		controller.lanternHoldingJoint = Obj("hand", 0.3f, -0.3f, arm).transform;
		controller.weaponTransform = weaponMount;
		player.AddComponent<GameOverScreen>().gameOverSkin = new GUISkin();
		PlayerHUD hud = player.AddComponent<PlayerHUD>();
		hud.scoreSkin = new GUISkin();
		hud.healthSkin = new GUISkin();
		player.AddComponent<Clamp2D>();

		GameObject lantern = Obj("Lantern", 3f, 0f, null);
		lantern.AddComponent<BoxCollider>().isTrigger = true;
		GameObject lanternModel = Model("LanternModel", lantern.transform, "carriedIdle", "uprightIdle", "carriedMove");
		GameObject lightPoint = Obj("LightPoint", 0f, 0.6f, lanternModel.transform);
		// The lantern's reach is a trigger sphere of radius 4, centred 0.6 above it. The light
		// mesh under it is scaled to 8, the sphere's diameter.
		GameObject sphere = Obj("LightSphere", 0f, 0.6f, lantern.transform);
		SphereCollider reach = sphere.AddComponent<SphereCollider>();
		reach.isTrigger = true;
		reach.radius = 4f;
		GameObject lightMesh = Obj("LightMesh", 0f, 0f, sphere.transform);
		lightMesh.transform.localScale = new Vector3(8f, 8f, 1f);
		lightMesh.AddComponent<Renderer>().material = new Material();
		lightMesh.AddComponent<TransparencyDrawOrder>().drawnObject = lightMesh;
		// Program.Show prints the text of each active TextMesh as a meter line, so this text
		// appears in the output while the lantern is active.
		GameObject meter = Obj("LightMeter", 0f, 1.5f, lantern.transform);
		meter.AddComponent<NeverRotate>();
		LightSphere light = sphere.AddComponent<LightSphere>();
		light.lightMesh = lightMesh;
		light.lightTransform = lightPoint.transform;
		light.lightMeter = meter.AddComponent<TextMesh>();
		lantern.AddComponent<Lantern>().lanternModel = lanternModel;
		LanternAnimation lanternAnimation = lantern.AddComponent<LanternAnimation>();
		lanternAnimation.lanternModel = lanternModel;
		lanternAnimation.carriedIdleAnimName = "carriedIdle";
		lanternAnimation.uprightIdleAnimName = "uprightIdle";
		lanternAnimation.carriedMoveAnimName = "carriedMove";

		GameObject remains = Effect("Remains", 2f, 1f);
		// Biters come from (16, 1), three of them 2 s apart; ghosts come from (13, 7), two of them
		// 3 s apart. The shrine at x 10 holds both spawners, and its aura is a trigger of radius
		// 3.
		EnemySpawner biters = Obj("BiterSpawner", 16f, 1f, null).AddComponent<EnemySpawner>();
		biters.enemy = Enemy("Biter", false, enemyShot, remains, lit);
		biters.secsBwEnemies = 2f;
		biters.totalToSpawn = 3;
		EnemySpawner ghosts = Obj("GhostSpawner", 13f, 7f, null).AddComponent<EnemySpawner>();
		ghosts.enemy = Enemy("Ghost", true, enemyShot, remains, lit);
		ghosts.secsBwEnemies = 3f;
		ghosts.totalToSpawn = 2;
		GameObject shrine = Obj("Shrine", 10f, 0f, null);
		SphereCollider aura = shrine.AddComponent<SphereCollider>();
		aura.isTrigger = true;
		aura.radius = 3f;
		ShrineAura shrineAura = shrine.AddComponent<ShrineAura>();
		shrineAura.enemySpawners = new[] { biters, ghosts };
		shrineAura.shrineModel = Model("ShrineModel", shrine.transform, "full", "empty");
		shrineAura.fullAnimName = "full";
		shrineAura.emptyAnimName = "empty";
	}

	/// <summary>
	/// Parents first and then sets localPosition, so x and y are relative to the parent. The parent
	/// setter keeps the world pose, so parenting afterwards would change the local values instead.
	/// </summary>
	static GameObject Obj(string name, float x, float y, Transform parent)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}

	/// <summary>
	/// An inactive object, copied by Instantiate and never run itself.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = Obj(name, 0f, 0f, null);
		// Its children are inactive too, because activeInHierarchy checks the parents, so the host
		// sends none of them messages; Instantiate makes the copy active.
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Adds each name as a 0.5 s placeholder clip and gives the model a Renderer with a blank
	/// material; only the names passed here are known to the model's Animation.
	/// </summary>
	static GameObject Model(string name, Transform parent, params string[] clips)
	{
		GameObject model = Obj(name, 0f, 0f, parent);
		Animation animation = model.AddComponent<Animation>();
		foreach (string clip in clips)
		{
			animation.AddClip(new AnimationClip { length = 0.5f }, clip);
		}
		model.AddComponent<Renderer>().material = new Material();
		return model;
	}

	static void Terrain(string name, float x, float y, float width, float height)
	{
		GameObject g = Obj(name, x, y, null);
		// The box is width by height on x and y and 4 deep on z.
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 4f);
		g.AddComponent<IsTerrain>();
	}

	static GameObject Effect(string name, float lifeSeconds, float shrinkTime)
	{
		GameObject g = Prefab(name);
		SelfDestructor destructor = g.AddComponent<SelfDestructor>();
		destructor.lifeSeconds = lifeSeconds;
		destructor.shrinkTime = shrinkTime;
		return g;
	}

	static Projectile Shot(string name, float speed, int team, GameObject hitEffects)
	{
		GameObject g = Prefab(name);
		SphereCollider collider = g.AddComponent<SphereCollider>();
		collider.isTrigger = true;
		collider.radius = 0.2f;
		g.AddComponent<Clamp2D>();
		Projectile projectile = g.AddComponent<Projectile>();
		projectile.moveSpeed = speed;
		projectile.team = team;
		// The hit effect lies outside the shot's own objects, so Instantiate leaves this reference
		// pointing at the shared prefab rather than copying it.
		projectile.hitEffects = hitEffects;
		return projectile;
	}

	/// <summary>
	/// When a gun prefab is copied, its references to its own model and muzzle are remapped to the
	/// copy's parts, while the two shot prefabs stay shared.
	/// </summary>
	static Weapon Gun(string name, Projectile litShot, Projectile darkShot, float secs, float secsDark)
	{
		GameObject g = Prefab(name);
		Weapon weapon = g.AddComponent<Weapon>();
		weapon.weaponModel = Model(name + "Model", g.transform, "idle", "fire");
		weapon.idleAnimName = "idle";
		weapon.fireAnimName = "fire";
		weapon.litFiredProjectile = litShot;
		weapon.darkFiredProjectile = darkShot;
		weapon.firingTransform = Obj("Muzzle", 0f, 0f, g.transform).transform;
		// Obj sets only x and y, so the muzzle's z offset of 0.5 is set here.
		weapon.firingTransform.localPosition = new Vector3(0f, 0f, 0.5f);
		weapon.secsBetweenAttacks = secs;
		weapon.secsBetweenAttacksDark = secsDark;
		g.AddComponent<LitMaterialRendererObject>().rendererObject = weapon.weaponModel;
		return weapon;
	}

	/// <summary>
	/// Builds an inactive enemy prefab, and flying picks the values. A biter has fall speed 20,
	/// keeps 2 units from its target, moves at 3 and attacks within 2.5 every 1 s for 10 points. A
	/// ghost has 0, 4, 2 and 6, attacks every 2 s and is worth 20.
	/// </summary>
	static GameObject Enemy(string name, bool flying, Projectile shot, GameObject remains, Material lit)
	{
		GameObject g = Prefab(name);
		g.AddComponent<CharacterController>().height = 1.5f;
		g.AddComponent<HealthHandler>().maxHealth = 30f;
		GameObject model = Model(name + "Model", g.transform, "lookUp", "lookForward", "lookDown", "run", "idle", "attack", "notAttacking", "death");
		Transform jaw = Obj("Jaw", 0.3f, 0.8f, model.transform).transform;
		LitMaterialSwitcher switcher = g.AddComponent<LitMaterialSwitcher>();
		switcher.initLitGameObjects = new[] { model };
		switcher.litMaterial = lit;
		EnemyTargeting targeting = flying ? g.AddComponent<EnemyGhostTargeting>() : g.AddComponent<EnemyBiterTargeting>();
		targeting.maxTargetDistance = 15f;
		// The cast holds because the same flag chose EnemyGhostTargeting two lines up.
		if (flying)
		{
			((EnemyGhostTargeting)targeting).targetLanterns = true;
		}
		EnemyMovement movement = g.AddComponent<EnemyMovement>();
		movement.enemyModel = model;
		movement.canMoveVert = flying;
		movement.fallSpeed = flying ? 0f : 20f;
		movement.desiredDistFromTarget = flying ? 4f : 2f;
		movement.moveSpeed = flying ? 2f : 3f;
		EnemyAnimations animations = g.AddComponent<EnemyAnimations>();
		animations.enemyModel = model;
		animations.lookTransform = Obj("Head", 0f, 1f, model.transform).transform;
		animations.attackTransforms = new[] { jaw };
		animations.lookUpAnimName = "lookUp";
		animations.lookForwardAnimName = "lookForward";
		animations.lookDownAnimName = "lookDown";
		animations.runAnimName = "run";
		animations.idleAnimName = "idle";
		animations.attackAnimName = "attack";
		animations.notAttackingAnimName = "notAttacking";
		animations.deathAnimName = "death";
		EnemyAttackSpawner attack = g.AddComponent<EnemyAttackSpawner>();
		attack.attackProjectile = shot;
		attack.maxAttackDist = flying ? 6f : 2.5f;
		attack.minSecsBetweenAttacks = flying ? 2f : 1f;
		// The jaw is both the attack transform the animations use and the point the shots fire
		// from.
		attack.firingTransform = jaw;
		EnemyController controller = g.AddComponent<EnemyController>();
		controller.deathEffects = remains;
		controller.pointWorth = flying ? 20 : 10;
		g.AddComponent<Clamp2D>();
		return g;
	}
}
