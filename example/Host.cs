/*
 * Turns one console line into game input and a printed report. Run splits the command word from
 * its argument, then drives Engine by pressing or releasing keys, clicking widgets or running 1/60
 * s frames, and describes the result. Each command saves the loaded scene before acting, so Loaded
 * can report a scene change, and that report takes the place of any other. Menu and Battle read
 * the statics that Scenes fills and the game's singletons; show picks Battle whenever a
 * GameManager exists.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The console host's commands, one a line: click NAME, key KEY, hold KEY, release KEY,
/// wait SECONDS (frames of 1/60 s) and show. Each returns what it prints, or null.
/// </summary>
public static class Host
{
	public const float Frame = 1f / 60;

	public static string Run(string line)
	{
		// Splitting into at most two parts keeps the argument's inner spaces, so a name with
		// spaces reaches Click whole. An empty or blank line gives no parts and prints nothing.
		string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) return null;
		string arg = parts.Length > 1 ? parts[1].Trim() : "", scene = Application.loadedLevelName;
		KeyCode key;
		switch (parts[0])
		{
			case "click":
				return Click(arg) ?? Loaded(scene);
			case "key":
			case "hold":
			case "release":
				// KeyCode names match without regard to case, so "key x" and "key X" both work.
				// None is refused because it is no key.
				if (!Enum.TryParse(arg, true, out key) || key == KeyCode.None) return "error: unknown key '" + arg + "'";
				if (parts[0] == "release") Engine.Release(key);
				else Engine.Press(key);
				if (parts[0] != "key") return null;
				// key holds the key for exactly one frame and then lets go, so a script polling
				// for a key press sees it once. hold and release leave the key changed and print
				// nothing.
				Engine.RunFrame(Frame);
				Engine.Release(key);
				return Loaded(scene);
			case "wait":
				float seconds;
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
					return "error: wait takes seconds, not '" + arg + "'";
				// Seconds round to whole frames: 0.5 runs 30 frames, 0.01 runs one (0.6 rounds up)
				// and 0.005 runs none.
				for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.RunFrame(Frame);
				return Loaded(scene) ?? (GameManager.instance != null ? Battle() : null);
			case "show":
				return GameManager.instance != null ? Battle() : Menu();
			default:
				return "error: unknown command '" + line.Trim() + "'";
		}
	}

	static string Loaded(string scene)
	{
		// Compares the scene at the end of the command with the one saved at its start; no change
		// gives null.
		return Application.loadedLevelName != scene ? "loaded " + Application.loadedLevelName : null;
	}

	/// <summary>Clicks an active button or tab of that name, then runs one frame.</summary>
	static string Click(string name)
	{
		// A button wins over a tab of the same name. The object must also carry an enabled
		// Collider, as the widgets built by Scenes do, or the click is refused.
		UIButton button = UnityEngine.Object.FindObjectsOfType<UIButton>().FirstOrDefault(b => b.gameObject.name == name);
		UIToggle tab = UnityEngine.Object.FindObjectsOfType<UIToggle>().FirstOrDefault(t => t.gameObject.name == name);
		Collider collider = button != null ? button.GetComponent<Collider>() : tab != null ? tab.GetComponent<Collider>() : null;
		if (collider == null || !collider.enabled) return "error: no button '" + name + "' to click";
		// As in the engine, a script's exception is printed and the game goes on.
		try
		{
			// A tab is clicked by turning it on, and its toggle group turns the other tab off.
			if (button != null) button.onClick();
			else tab.value = true;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
		}
		// The frame runs even after a script throws, so the click's effects settle before the next
		// command.
		Engine.RunFrame(Frame);
		return null;
	}

	static string Menu()
	{
		ItemDetail d = Scenes.detail;
		// The slots fall back to the same defaults as PlayerWeapon.Start, so the printed slots are
		// the ones a battle would equip.
		return "money " + Mapcontroller.instance.Money
			+ "\nlevels: " + string.Join(", ", Scenes.levels.Select(l => l.name + (l.unlockView.activeSelf ? " open" : " locked")))
			+ "\ntab: " + (Scenes.shopView.activeSelf ? "shop" : "levels")
			+ "\nshop: " + string.Join(", ", Scenes.items.Select(i => i.name + " " + i.state.text))
			+ "\ndetail: " + string.Join(" | ", new[] { d.name, d.detail, d.damage, d.ammo, d.rate }.Select(l => l.text))
			+ " | button " + (d.button.gameObject.activeSelf ? d.buttonTxt.text : "hidden")
			+ "\nslots: " + PlayerPrefs.GetInt("slot1", (int)PlayerWeapon.TYPE.MACHINE_GUN)
			+ " " + PlayerPrefs.GetInt("slot2", (int)PlayerWeapon.TYPE.KNIFE) + " " + PlayerPrefs.GetInt("slot3", (int)PlayerWeapon.TYPE.STING_GUN);
	}

	static string Battle()
	{
		GameManager m = GameManager.instance;
		PlayerController p = PlayerController.instance;
		// Lists the names of the active end, pause and guide panels; when none is active, "-" is
		// printed.
		string panels = string.Join(",", new[] { m.victory, m.gameOver, m.pause, m.guide }.Where(g => g.activeSelf).Select(g => g.name));
		return string.Format(CultureInfo.InvariantCulture,
			"time {0:0.0} money {1} enemies {2}+{3} allies {4}+{5} turrets {6}/{7} health {8:0.#} weapon {9} ammo {10} panels {11} map {12}",
			Time.time - Scenes.battleStart, p.Money, m.listEnemy.Count, m.listEnemyFly.Count, m.listAlly.Count, m.listAllyFly.Count,
			Turret.totalTurret, TurretAlly.totalTurret, p.Health, p.ActiveWeapon != null ? p.ActiveWeapon.name : "-",
			PlayerWeapon.instance.armorTxt.text, panels == "" ? "-" : panels, PlayerPrefs.GetInt("map", 1));
	}
}
