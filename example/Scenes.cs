/*
 * Builds every scene in code when Engine loads it. Register ties "Menu" to BuildMenu and
 * "map1".."map3" to the single BuildMap, so the three maps share one layout. BuildMenu fills the
 * public statics that Host prints. BuildMap sets layer collisions, then creates the camera,
 * sounds, pools of inactive prefabs, the GameManager with its buttons, the turrets, the player and
 * the UI pieces, and finally records battleStart. The weapon and unit tables drive both the
 * prefabs and the buttons, and object names are the keys other code finds them by: pool prefabs by
 * class name, weapons by enum name and widgets by the name Host's click takes.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, as the engine would load them: the "Menu" and one battle
/// layout for "map1".."map3". Sprites are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>The game time at which the running battle began.</summary>
	public static float battleStart;
	// The menu's pieces, for the host to show.
	public static List<BtLevel> levels = new List<BtLevel>();
	/// <summary>
	/// One shop row per entry of the weapons table, in the order BuildMenu creates them.
	/// </summary>
	public static List<BtItem> items = new List<BtItem>();
	/// <summary>
	/// Set by BuildMenu; Host's show reads its labels and button directly.
	/// </summary>
	public static ItemDetail detail;
	/// <summary>
	/// The two tab pages; only one is active at a time once the tabs are built.
	/// </summary>
	public static GameObject levelView, shopView;

	// The weapon stats of ItemDetail's text: damage, ammo (-1 is ∞), rate, price and shop slot.
	static readonly Dictionary<PlayerWeapon.TYPE, (float damage, int ammo, float rate, int price, int slot)> weapons =
		new Dictionary<PlayerWeapon.TYPE, (float, int, float, int, int)>
	{
		{ PlayerWeapon.TYPE.PISTOL, (1, -1, 0.3f, 300, 0) },
		{ PlayerWeapon.TYPE.GOLD_PISTOL, (1.5f, -1, 0.3f, 800, 0) },
		{ PlayerWeapon.TYPE.ALXW30, (2, -1, 0.3f, 1500, 0) },
		{ PlayerWeapon.TYPE.MACHINE_GUN, (1, -1, 0.3f, 0, 0) },
		{ PlayerWeapon.TYPE.KNIFE, (2, -1, 0.3f, 0, 1) },
		{ PlayerWeapon.TYPE.NINJA_STAR, (5, -1, 0.3f, 600, 1) },
		{ PlayerWeapon.TYPE.SWORD, (10, -1, 0.3f, 1200, 1) },
		{ PlayerWeapon.TYPE.STING_GUN, (2, 250, 0.2f, 0, 2) },
		{ PlayerWeapon.TYPE.FLAME_THROWER, (10, 80, 0.1f, 2000, 2) },
		{ PlayerWeapon.TYPE.C25_MARRUGO, (100, 80, 0.5f, 3000, 2) },
	};

	// Unit prefabs of the "Enemy" pool, one for each class that attacks (the bases AllySoldier,
	// AllyChopper, EnemySoldier and EnemyChopper have none): class, health, range, fire rate, speed,
	// money bonus (enemies) or cost (allies), and the attack clip's events.
	static readonly (Type type, float health, float range, float rate, float speed, int money, string[] events)[] enemies =
	{
		(typeof(EnemySoldier1), 20, 3, 1, 0.8f, 20, new[] { "OnAttack" }),
		(typeof(EnemySoldier2), 25, 3, 1.2f, 0.8f, 25, new string[0]),
		(typeof(EnemySoldier3), 25, 3.5f, 1.2f, 0.8f, 25, new[] { "OnAttack" }),
		(typeof(EnemySoldier4), 30, 4, 1.5f, 0.8f, 30, new[] { "OnAttack" }),
		(typeof(EnemySoldier5), 30, 1, 1, 1, 30, new[] { "OnAttack" }),
		(typeof(EnemyBike), 40, 3.5f, 1.2f, 1.3f, 40, new string[0]),
		(typeof(EnemyJeep), 60, 4, 1.5f, 1, 50, new string[0]),
		(typeof(EnemyHumvee), 80, 4.5f, 1.5f, 0.8f, 60, new string[0]),
		(typeof(EnemySmallTank), 120, 5, 2, 0.6f, 80, new[] { "OnAttack" }),
		(typeof(BossTank), 300, 5.5f, 2.5f, 0.5f, 200, new[] { "OnAttack", "OnAttackRocket" }),
		(typeof(EnemyChopper02), 60, 6, 2.5f, 1, 70, new string[0]),
		(typeof(EnemyPlane01), 50, 0, 3, 1.5f, 60, new string[0]),
	};

	/// <summary>
	/// Same layout as enemies, but money is the ally's cost. BuildMap turns it into the button's
	/// cost and count: under 500 gives two (AllyBike, 300), and 500 or more gives one (AllyHumvee,
	/// 500).
	/// </summary>
	static readonly (Type type, float health, float range, float rate, float speed, int money, string[] events)[] allies =
	{
		(typeof(AllySoldier1), 30, 3, 1, 1, 100, new[] { "OnAttack" }),
		(typeof(AllySoldier2), 30, 3, 1.2f, 1, 150, new string[0]),
		(typeof(AllySoldier4), 40, 4, 1.5f, 1, 250, new[] { "OnAttack" }),
		(typeof(AllyBike), 50, 3.5f, 1.2f, 1.5f, 300, new string[0]),
		(typeof(AllyJeep), 80, 4, 1.5f, 1.2f, 400, new string[0]),
		(typeof(AllyHumvee), 100, 4.5f, 1.5f, 1, 500, new string[0]),
		(typeof(Ally8by8), 100, 5, 2, 0.8f, 600, new[] { "OnAttack" }),
		(typeof(AllySmallTank), 150, 5, 2, 0.7f, 700, new[] { "OnAttack" }),
		(typeof(AllyChopper2), 80, 6, 2.5f, 1.5f, 800, new string[0]),
		(typeof(AllyLargeTank), 250, 5.5f, 2.5f, 0.6f, 900, new[] { "OnAttackRocket" }),
		(typeof(AllyPlane1), 60, 0, 2, 2, 1000, new string[0]),
		(typeof(AllyPlane02), 60, 30, 2, 2, 1200, new string[0]),
	};

	// Layers: 8 player, 9 ally shots, 10 allies, 11 enemy shots, 12 enemies, 13 loot, 14 the dead.
	static readonly (int, int)[] meeting = { (9, 12), (11, 10), (11, 8), (13, 8) };

	/// <summary>
	/// Each name loaded through Engine calls its builder.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Menu", BuildMenu);
		for (int i = 1; i <= 3; i++) Engine.RegisterScene("map" + i, BuildMap);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		// The parent is set before the position, so x and y are local to the parent; with no
		// parent they are world coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Widget<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component, new()
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// The Collider is what lets Host's click find the button at all.
	/// </summary>
	static UIButton Button(string name, Transform parent, Action onClick, float x = 0, float y = 0)
	{
		UIButton button = Widget<UIButton>(name, parent, x, y);
		button.gameObject.AddComponent<Collider>();
		button.onClick = onClick;
		return button;
	}

	/// <summary>
	/// A blank sprite that carries only its name.
	/// </summary>
	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static void BuildMenu()
	{
		Transform ui = Make("UI Root").transform;
		Mapcontroller map = Widget<Mapcontroller>("Mapcontroller", ui);
		map.moneyTxt = Widget<UILabel>("money", ui, 300, 280);

		levelView = Make("LevelView", ui);
		shopView = Make("ShopView", ui);
		// Both lists are cleared on every menu load, so returning to the menu does not list the
		// previous load's rows as well.
		levels.Clear();
		items.Clear();
		// The shop page starts hidden to match the levels tab, which starts on.
		shopView.SetActive(false);
		// The levels tab is built first and turned on while the shop tab doesn't exist yet. The
		// shop tab's false then changes nothing, because a toggle only reacts to a change of
		// value.
		Tab("levels", ui, levelView, true);
		Tab("shop", ui, shopView, false);

		for (int i = 1; i <= 3; i++)
		{
			// x runs 0, 300 and 600 for levels 1 to 3.
			BtLevel level = Widget<BtLevel>("level" + i, levelView.transform, -300 + 300 * i);
			level.index = i;
			// Host prints a level as open while this child is active and as locked otherwise.
			level.unlockView = Make("open", level.transform);
			level.lockSpr = Art("lock");
			level.gameObject.AddComponent<UI2DSprite>().sprite2D = Art("level");
			level.gameObject.AddComponent<Collider>();
			// Clicking "level1" and so on calls the level's own handler.
			level.gameObject.AddComponent<UIButton>().onClick = level.OnClickBt;
			levels.Add(level);
		}

		detail = Widget<ItemDetail>("ItemDetail", shopView.transform, 250);
		detail.name = Widget<UILabel>("name", detail.transform, 0, 100);
		detail.detail = Widget<UILabel>("detail", detail.transform, 0, 60);
		detail.damage = Widget<UILabel>("damage", detail.transform, 0, 20);
		detail.ammo = Widget<UILabel>("ammo", detail.transform, 0, -20);
		detail.rate = Widget<UILabel>("rate", detail.transform, 0, -60);
		detail.button = Button("detail", detail.transform, detail.OnButtonClick, 0, -120);
		detail.buttonTxt = Widget<UILabel>("text", detail.button.transform);
		// The detail button starts hidden, which show prints as "hidden".
		detail.button.gameObject.SetActive(false);

		// Rows step down 50 from y 250, so the ten weapons sit at 250 down to -200.
		int row = 0;
		foreach (var weapon in weapons)
		{
			// Each row is named by its weapon type, so "click PISTOL" picks it.
			BtItem item = Widget<BtItem>(weapon.Key.ToString(), shopView.transform, -300, 250 - 50 * row++);
			item.type = weapon.Key;
			// The shop slot (0 to 2) becomes the item's index.
			item.itemIndex = weapon.Value.slot;
			item.price = weapon.Value.price;
			item.state = Widget<UILabel>("state", item.transform, 80);
			item.enquippedIcon = Make("equipped", item.transform, -80);
			item.icon = Widget<UI2DSprite>("icon", item.transform);
			item.icon.sprite2D = Art(weapon.Key.ToString());
			item.gameObject.AddComponent<Collider>();
			item.gameObject.AddComponent<UIButton>().onClick = item.OnClickBt;
			items.Add(item);
		}
	}

	static void Tab(string name, Transform parent, GameObject view, bool on)
	{
		ButtonTab tab = Widget<ButtonTab>(name, parent);
		tab.view = view;
		tab.toggle = tab.gameObject.AddComponent<UIToggle>();
		// Group 1 makes the two tabs exclusive: turning one on turns the other off.
		tab.toggle.group = 1;
		tab.toggle.value = on;
		// onChange is attached after the first value is set, so building the tab does not call
		// OnChange.
		tab.toggle.onChange = tab.OnChange;
		tab.gameObject.AddComponent<Collider>();
	}

	static void BuildMap()
	{
		// Every pair of the 32 layers is set to ignore collisions unless the pair appears in
		// meeting, in either order. For example, (12, 9) is found as (9, 12), so ally shots hit
		// enemies, while allies (10) and enemies (12) pass through each other.
		for (int a = 0; a < 32; a++)
			for (int b = 0; b < 32; b++)
				Physics2D.IgnoreLayerCollision(a, b, Array.IndexOf(meeting, (a, b)) < 0 && Array.IndexOf(meeting, (b, a)) < 0);

		GameObject cam = Make("Main Camera", null, 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		// The orthographic size is half of 640 / 120, about 2.67 units.
		cam.AddComponent<Camera>().orthographicSize = 640 / 120f / 2;
		cam.AddComponent<tk2dCamera>();
		CharacterFollower follower = cam.AddComponent<CharacterFollower>();
		follower.smooth = 5;
		follower.height = 1;

		Transform ui = Make("UI Root", null, 1000).transform;
		Camera uiCam = ui.gameObject.AddComponent<Camera>();

		GameObject sound = Make("SoundManager");
		// One AudioSource per clip, because SoundManager finds a source by its clip's name.
		foreach (string clip in new[] { "jungleBGM", "soldierDeath", "pistol", "rifle", "missile", "explosion", "turret", "chopper", "blade" })
			sound.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		sound.AddComponent<SoundManager>();

		SpawnPool enemyPool = Pool("Enemy"), bulletPool = Pool("Bullet"), effectPool = Pool("Effect");
		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		manager.enemyPoint = new[] { Make("enemyPoint", null, 22, -1).transform };
		manager.allyPoint = new[] { Make("allyPoint", null, -3, -1).transform };
		// The class names are also the keys of the Enemy pool's prefabs that Unit registers.
		manager.listEnemyType = Array.ConvertAll(enemies, e => e.type.Name);
		foreach (var unit in enemies) Unit(enemyPool, unit, false);
		var buttons = new List<AllyButton>();
		foreach (var unit in allies)
		{
			// Allies go into the same "Enemy" pool as the enemies.
			Unit(enemyPool, unit, true);
			// The 12 buttons run from x -400 in steps of 70, so the last sits at 370.
			AllyButton button = Widget<AllyButton>("ally" + unit.type.Name, ui, -400 + 70 * buttons.Count, -280);
			button.prefabName = unit.type.Name;
			button.cost = unit.money;
			button.total = unit.money < 500 ? 2 : 1;
			button.totalTxt = Widget<UILabel>("total", button.transform);
			button.costTxt = Widget<UILabel>("cost", button.transform);
			button.icon = Widget<UI2DSprite>("icon", button.transform);
			button.icon.sprite2D = Art(unit.type.Name);
			buttons.Add(button);
		}
		manager.listAllyBt = buttons.ToArray();
		// "buy", "pause" and "continue" are the names Host's click takes in battle.
		Button("buy", ui, manager.BuyAlly, 400, -280);
		Button("pause", ui, manager.OnPause, 400, 280);
		// Each panel carries its own "menu" button and starts hidden.
		manager.victory = Panel("victory", ui, manager);
		manager.gameOver = Panel("gameover", ui, manager);
		manager.pause = Panel("paused", ui, manager);
		Button("continue", manager.pause.transform, manager.OnContinue);
		manager.guide = Make("guide", ui);

		// Arguments are name, x, health, layer, tag and fire rate: enemy turrets have 300 health
		// on layer 12, and ally turrets have 400 on layer 10.
		foreach (var point in new[] { (14f, 300f), (19f, 300f) }) Turret<Turret>("Turret", point.Item1, point.Item2, 12, "Enemy", 1.5f);
		foreach (var point in new[] { (-3.5f, 400f), (-2f, 400f) }) Turret<TurretAlly>("TurretAlly", point.Item1, point.Item2, 10, "Ally", 0.5f);

		// Arguments are pool, name, layer (9 for ally shots, 11 for enemy shots), speed, damage
		// and the effect name. "Hit" and "Explosion" name the Effect pool's prefabs below, and an
		// empty name gives none.
		Shot<BulletFlyPlayer>(bulletPool, "BulletAllySoldier1", 9, 8, 2, "");
		Shot<TurletBulletEnemy>(bulletPool, "BulletEnemySoldier1", 11, 6, 3, "");
		Shot<TurletBulletEnemy>(bulletPool, "BulletTurretEnemy", 11, 6, 10, "");
		Shot<TurletBulletEnemy>(bulletPool, "BulletSmallRocket", 11, 5, 8, "Hit");
		Shot<BulletFlyPlayer>(bulletPool, "BulletTurretAlly", 9, 6, 4, "");
		// The small rocket flies by its body's speed, as its own Update only spins it.
		Shot<AllyRocket01>(bulletPool, "BulletSmallRocketAlly", 9, 0, 5, "Hit").GetComponent<Rigidbody2D>().velocity = Vector2.right * 5;
		Shot<BulletFlyPlayer>(bulletPool, "laser_bullet", 9, 10, 2, "");
		Shot<PistolBullet>(bulletPool, "pistol_bullet", 9, 8, 1, "");
		Shot<Ally02Rocket>(bulletPool, "BulletAllyChopper02", 9, 0, 10, "Hit");
		// Only this rocket gets gravity; its chopper 02 twin keeps Prefab's zero gravity.
		Shot<Ally02Rocket>(bulletPool, "BulletAllyChopper01", 9, 0, 10, "Hit").GetComponent<Rigidbody2D>().gravityScale = 1;
		Shot<Enemy02Rockey>(bulletPool, "BulletEnemyChopper02", 11, 0, 10, "Hit");
		// The two plane bombs fall with gravity.
		foreach (Bullet bomb in new Bullet[] { Shot<BulletAllyPlane1>(bulletPool, "BulletAllyPlane01", 9, 0, 15, "Explosion"),
			Shot<BulletEnemyPlane1>(bulletPool, "BulletEnemyPlane01", 11, 0, 15, "Explosion") })
		{
			Rigidbody2D body = bomb.GetComponent<Rigidbody2D>();
			body.gravityScale = 1;
			// Passes the body to a public field "rigid" only if the bullet class has one.
			Fields(bomb, ("rigid", body));
		}

		// Loot sits on layer 13, which meets only the player, and sinks slowly at gravity 0.3.
		GameObject loot = Prefab(bulletPool, "health", 13, 0.3f);
		loot.GetComponent<Rigidbody2D>().gravityScale = 0.3f;
		loot.AddComponent<Item>().icon = new[] { Art("health"), Art("armor") };
		foreach (string effect in new[] { "Explosion", "Hit" })
		{
			// Radius 0 gives the effects no body and no collider.
			GameObject blast = Prefab(effectPool, effect, 0, 0);
			Animator anim = blast.AddComponent<Animator>();
			anim.AddState("idle", 0.5f);
			blast.AddComponent<Explode>().anim = anim;
		}

		PlayerController player = Player(ui);
		follower.player = player.transform;

		HealthBarPool bars = Make("HealthBarPool", ui).AddComponent<HealthBarPool>();
		bars.gameCam = cam.GetComponent<Camera>();
		bars.uiCam = uiCam;
		bars.healthBar = Make("HealthBar");
		// The bar is an inactive template.
		bars.healthBar.SetActive(false);
		bars.healthBar.AddComponent<HealthBar>().progress = Widget<UISprite>("progress", bars.healthBar.transform);

		AutoScale banner = Widget<AutoScale>("banner", ui, 0, 200);
		banner.size = 600;
		banner.autoHide = true;
		banner.spr = banner.gameObject.AddComponent<UISprite>();
		banner.gameObject.AddComponent<TweenAlpha>().onFinished = banner.Deactive;
		// The fade stays off until PlayForward enables it, and its end calls the banner's
		// Deactive.
		banner.GetComponent<TweenAlpha>().enabled = false;

		// Host's battle report prints the game time elapsed since this moment.
		battleStart = Time.time;
	}

	/// <summary>
	/// Each pool is named by the string given to it, and its object by that string plus "Pool".
	/// </summary>
	static SpawnPool Pool(string name)
	{
		SpawnPool pool = Make(name + "Pool").AddComponent<SpawnPool>();
		pool.poolName = name;
		return pool;
	}

	static GameObject Prefab(SpawnPool pool, string name, int layer, float radius)
	{
		GameObject go = Make(name);
		// Templates stay inactive so they take no part in play; the pool's Spawn activates a copy.
		go.SetActive(false);
		go.layer = layer;
		go.AddComponent<SpriteRenderer>().sprite = Art(name);
		// A positive radius adds a gravity-free body and a round collider of that radius.
		if (radius > 0)
		{
			go.AddComponent<Rigidbody2D>().gravityScale = 0;
			go.AddComponent<Collider2D>().radius = radius;
		}
		// The prefab is stored under its object's name, and a second prefab of the same name
		// replaces the first.
		pool.prefabs[name] = go.transform;
		return go;
	}

	static T Shot<T>(SpawnPool pool, string name, int layer, float velocity, float damage, string effect) where T : Bullet, new()
	{
		// Every shot gets a 0.1 collider.
		T bullet = Prefab(pool, name, layer, 0.1f).AddComponent<T>();
		bullet.velocity = velocity;
		bullet.damage = damage;
		bullet.effect = effect;
		return bullet;
	}

	static void Unit(SpawnPool pool, (Type type, float health, float range, float rate, float speed, int money, string[] events) unit, bool ally)
	{
		// Allies sit on layer 10 and enemies on 12, which fixes what can hit them.
		GameObject go = Prefab(pool, unit.type.Name, ally ? 10 : 12, 0.4f);
		go.tag = ally ? "Ally" : "Enemy";
		Animator anim = go.AddComponent<Animator>();
		// States take 1 s, except attack, which lasts 0.4 s and then returns to idle.
		foreach (string state in new[] { "idle", "move", "die" }) anim.AddState(state, 1);
		anim.AddState("attack", 0.4f, "idle");
		// An "OnAttack" event fires 0.2 s into the attack, and any other event fires at 0.3 s.
		foreach (string e in unit.events) anim.AddEvent("attack", e == "OnAttack" ? 0.2f : 0.3f, e, 2);
		// The class comes from the table only at run time, so the generic AddComponent is called
		// through reflection with the row's type.
		CharacterData data = (CharacterData)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(unit.type).Invoke(go, null);
		data.healthMax = unit.health;
		data.height = 0.8f;
		// A subclass of either chopper base counts as flying.
		bool fly = typeof(AllyChopper).IsAssignableFrom(unit.type) || typeof(EnemyChopper).IsAssignableFrom(unit.type);
		// Allies are turned 180 degrees about Y, so a point behind them in local space is ahead in the world.
		// Init raises a chopper 2 units: its shots leave at the ground units' height, where its targets are.
		Transform shootPoint = Make("shootPoint", go.transform, -0.4f, fly ? -1.8f : 0.2f).transform;
		// A field the unit's class lacks is skipped. Both shoot points share one transform.
		Fields(data, ("range", unit.range), ("fireRate", unit.rate), ("v", unit.speed), ("canFly", fly), ("moneyBonus", unit.money),
			("shootPoint", shootPoint), ("shootPointRocket", shootPoint));
	}

	/// <summary>
	/// Sets those of the named public fields that the script's class has: the unit and turret
	/// classes share no base class for them.
	/// </summary>
	static void Fields(object script, params (string name, object value)[] values)
	{
		foreach (var field in values)
		{
			// Only public fields are found; a name that is missing is skipped.
			var info = script.GetType().GetField(field.name);
			// A value whose type doesn't fit the field makes SetValue throw, so the table's types
			// must match the classes' fields.
			if (info != null) info.SetValue(script, field.value);
		}
	}

	/// <summary>
	/// Makes an inactive panel whose "menu" button calls OnMenu.
	/// </summary>
	static GameObject Panel(string name, Transform ui, GameManager manager)
	{
		GameObject panel = Make(name, ui);
		Button("menu", panel.transform, manager.OnMenu);
		panel.SetActive(false);
		return panel;
	}

	static void Turret<T>(string name, float x, float health, int layer, string tag, float rate) where T : CharacterData, new()
	{
		// Turrets stand at y -0.8 on their x.
		GameObject go = Make(name, null, x, -0.8f);
		go.layer = layer;
		go.tag = tag;
		go.AddComponent<SpriteRenderer>().sprite = Art(name);
		go.AddComponent<Collider2D>().radius = 0.6f;
		T turret = go.AddComponent<T>();
		turret.healthMax = health;
		turret.height = 1.2f;
		Transform gun = Make("gun", go.transform, 0, 0.4f).transform;
		// The shoot point sits 0.5 along the gun, so it turns with the gun. Every turret gets
		// range 6.
		Fields(turret, ("gun", gun), ("shootPoint", Make("shootPoint", gun, 0.5f, 0).transform), ("dieSpr", Art("wreck")), ("range", 6f), ("fireRate", rate));
	}

	static PlayerController Player(Transform ui)
	{
		GameObject go = Make("Player", null, -1, -1);
		go.tag = "Player";
		// Layer 8 meets enemy shots (11) and loot (13).
		go.layer = 8;
		go.AddComponent<SpriteRenderer>().sprite = Art("player");
		go.AddComponent<Collider2D>().radius = 0.5f;
		PlayerController player = go.AddComponent<PlayerController>();
		player.healthMax = 400;
		player.height = 1;
		// Walking speed is 3 units per second, since the player's Update scales it by the frame
		// time.
		player.speed = 3;
		player.moneyTxt = Widget<UILabel>("money", ui, 300, 280);
		// The weapons hang as children named by their type, which is how PlayerWeapon.Start finds
		// a saved slot. A type without a child here could not be equipped.
		PlayerWeapon holder = Widget<PlayerWeapon>("weapons", go.transform, 0.2f, 0.1f);
		holder.armorTxt = Widget<UILabel>("ammo", ui, 300, 240);
		foreach (var stats in weapons)
		{
			PlayerWeapon.TYPE type = stats.Key;
			GameObject w = Make(type.ToString(), holder.transform);
			Animator anim = w.AddComponent<Animator>();
			anim.AddState("idle", 1);
			anim.AddState("fire", 0.3f, "idle");
			// ALXW30 gets LaserPistol and FLAME_THROWER gets FlameThrower. Any other slot-1 type
			// (KNIFE, NINJA_STAR, SWORD) gets Knife, and all the rest get Pistol.
			Weapon weapon = type == PlayerWeapon.TYPE.ALXW30 ? w.AddComponent<LaserPistol>()
				: type == PlayerWeapon.TYPE.FLAME_THROWER ? w.AddComponent<FlameThrower>()
				: stats.Value.slot == 1 ? w.AddComponent<Knife>() : w.AddComponent<Pistol>();
			// A knife deals its damage through this event 0.15 s into the fire state.
			if (weapon is Knife) anim.AddEvent("fire", 0.15f, "Damage");
			weapon.damage = stats.Value.damage;
			// Ammo fills to its maximum; -1 means unlimited, shown as ∞.
			weapon.armorMax = weapon.armor = stats.Value.ammo;
			weapon.fireRate = stats.Value.rate;
			weapon.shootPoint = Make("shootPoint", w.transform, 0.4f, 0).transform;
			weapon.icon = Art(type.ToString());
			FlameThrower thrower = weapon as FlameThrower;
			if (thrower != null)
			{
				// The flame sits 1.2 ahead on the ally shot layer and starts hidden.
				GameObject fire = Make("flame", w.transform, 1.2f, 0);
				fire.layer = 9;
				fire.AddComponent<Collider2D>().radius = 1;
				fire.AddComponent<FlameEffect>().flame = thrower;
				// The start state runs into burn. The end state calls EndFlame as it finishes at
				// 0.2 s.
				thrower.flame = fire.AddComponent<Animator>();
				thrower.flame.AddState("start", 0.2f, "burn");
				thrower.flame.AddState("burn", 1);
				thrower.flame.AddState("end", 0.2f);
				thrower.flame.AddEvent("end", 0.2f, "EndFlame");
				fire.SetActive(false);
			}
		}
		return player;
	}
}
