/*
 * Checks the player in level 1: the shop's three slots become the held weapons, and firing, ammo,
 * melee, flame, walking, damage, game over and loot pickups are tested. Slots are set either by
 * the shop's click commands or by writing PlayerPrefs after Game.Load clears them and before level
 * 1 is clicked, so the level reads the chosen slots. Keys are pressed, held and released through
 * the host, and time moves only through waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	static GameObject Weapon(PlayerWeapon.TYPE type)
	{
		// Finds a weapon by its type name among the children of the player's weapon holder,
		// including inactive ones.
		return PlayerWeapon.instance.transform.Find(type.ToString()).gameObject;
	}

	[Fact]
	public void TheShopsSlotsAreTheWeaponsHeldFiredAndSwitched()
	{
		Game.Load("Menu");
		Game.Do("click shop", "click PISTOL", "click detail", "click detail", "click levels", "click level1");
		PlayerController player = PlayerController.instance;
		Assert.Equal("PISTOL", player.ActiveWeapon.name);
		// The pistol has unlimited ammo, shown as "∞", and the other slots' weapons stay inactive.
		Assert.Equal("∞", PlayerWeapon.instance.armorTxt.text);
		Assert.False(Weapon(PlayerWeapon.TYPE.MACHINE_GUN).activeSelf);

		EnemySoldier enemy = Game.Spawn<EnemySoldier1>(2);
		Game.Do("key X");
		Assert.Contains(Game.All<PistolBullet>(), b => b.name == "pistol_bullet");
		Assert.True(Game.All<AudioSource>().Single(s => s.clip.name == "pistol").isPlaying);
		Game.Wait(0.3f);
		Assert.Equal(enemy.healthMax - 1, enemy.Health);
		// One pistol hit takes 1 health and pays 5, on top of the 700 left after buying the
		// pistol.
		Assert.Equal(700 + 5, player.Money);

		Game.Do("key Alpha3");
		Assert.Equal("STING_GUN", player.ActiveWeapon.name);
		// Keys 3 and 2 switch to the slot 3 and slot 2 weapons; the sting gun shows 250 ammo.
		Assert.Equal("250", PlayerWeapon.instance.armorTxt.text);
		Assert.False(Weapon(PlayerWeapon.TYPE.PISTOL).activeSelf);
		Game.Do("key Alpha2");
		Assert.Equal("KNIFE", player.ActiveWeapon.name);
		Assert.Equal("∞", PlayerWeapon.instance.armorTxt.text);
	}

	[Fact]
	public void AWeaponFiresOnlyWhileItHasAmmoOrUnlimitedAmmo()
	{
		Game.Load("Menu");
		// Written after Load's wipe and before the level opens, so slot 1 holds the laser pistol.
		PlayerPrefs.SetInt("slot1", (int)PlayerWeapon.TYPE.ALXW30);
		Game.Do("click level1");
		Weapon laser = PlayerController.instance.ActiveWeapon;
		Assert.IsType<LaserPistol>(laser);
		Game.Do("key X");
		Assert.Single(Game.All<BulletFlyPlayer>(), b => b.name == "laser_bullet" && b.damage == 2);

		Game.Wait(1);
		Assert.Empty(Game.All<BulletFlyPlayer>());

		// With no ammo, holding fire for a second spawns no bullet; restoring 3 lets one shot fire
		// within 0.3 seconds.
		laser.armor = 0;
		Game.Do("hold X");
		Game.Wait(1);
		Assert.Empty(Game.All<BulletFlyPlayer>());
		laser.armor = 3;
		Game.Wait(0.3f);
		Assert.Single(Game.All<BulletFlyPlayer>());
		Assert.Equal("3", PlayerWeapon.instance.armorTxt.text);
	}

	[Fact]
	public void TheKnifeStrikesEveryEnemyWithinReachOncePerSwing()
	{
		Game.Battle();
		Game.Do("key Alpha2");
		// The enemy at -0.1 is within reach and loses 2 health in one swing; the one at 1 is out
		// of reach.
		EnemySoldier near = Game.Spawn<EnemySoldier5>(-0.1f), far = Game.Spawn<EnemySoldier5>(1);
		Game.Do("hold X");
		Game.Wait(0.25f);
		Assert.Equal(near.healthMax - 2, near.Health);
		Assert.Equal(far.healthMax, far.Health);
		Assert.True(Game.All<AudioSource>().Single(s => s.clip.name == "blade").isPlaying);
	}

	[Fact]
	public void TheFlameThrowerBurnsWhileHeldAndDrainsItsAmmo()
	{
		Game.Load("Menu");
		PlayerPrefs.SetInt("slot3", (int)PlayerWeapon.TYPE.FLAME_THROWER);
		// The flame thrower goes into slot 3; the player walks right for two seconds to get within
		// reach of the tank at 7.5.
		Game.Do("click level1", "key Alpha3", "hold RightArrow", "wait 2", "release RightArrow");
		FlameThrower thrower = (FlameThrower)PlayerController.instance.ActiveWeapon;
		EnemySoldier enemy = Game.Spawn<BossTank>(7.5f);
		Game.Do("hold X");
		Game.Wait(1);
		Assert.True(thrower.flame.gameObject.activeSelf);
		// One second of burning takes the ammo from 80 to 72 and the tank's health down by 9 to
		// 10.5.
		Assert.Equal(72, thrower.armor);
		Assert.Equal("72", PlayerWeapon.instance.armorTxt.text);
		Assert.InRange(enemy.Health, enemy.healthMax - 10.5f, enemy.healthMax - 9);

		Game.Do("release X");
		Game.Wait(0.3f);
		Assert.False(thrower.flame.gameObject.activeSelf);
		// Releasing fire hides the flame and stops the ammo drain.
		Assert.Equal(72, thrower.armor);
	}

	[Fact]
	public void ThePlayerWalksFacingItsWayAndTakesDamageUntilTheGameIsOver()
	{
		GameManager m = Game.Battle();
		PlayerController player = PlayerController.instance;
		Game.Do("hold LeftArrow");
		Game.Wait(1);
		Game.Do("release LeftArrow");
		// One second of walking left moves the player 4 units and turns the player 180 degrees.
		Assert.Equal(-4, player.transform.position.x, 1);
		Assert.Equal(180, player.transform.eulerAngles.y, 1);
		Game.Do("hold RightArrow", "wait 0.5", "release RightArrow");
		Assert.Equal(0, player.transform.eulerAngles.y, 1);

		player.GetDamage(150);
		// Health starts at 400, so 150 damage leaves 250; 300 more clamps to 0, shows game over
		// and stops time.
		Assert.Equal(250, player.Health);
		Assert.False(m.gameOver.activeSelf);
		player.GetDamage(300);
		Assert.Equal(0, player.Health);
		Assert.True(m.gameOver.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LootRefillsHealthOrReloadsEveryWeapon()
	{
		Game.Battle();
		PlayerController player = PlayerController.instance;
		player.GetDamage(100);
		Weapon sting = Weapon(PlayerWeapon.TYPE.STING_GUN).GetComponent<Weapon>();
		sting.armor = 0;
		Game.Spawn<EnemySoldier1>(-0.7f).Drop(100);
		Item loot = Game.All<Item>().Single();
		// The type is overwritten so the pickup is fixed, whatever the random drop chose.
		loot.type = Item.TYPE.HEALTH;
		Game.Wait(0.1f);
		// The loot drops at -0.7, next to the player, and is picked up within 0.1 seconds: health
		// goes from 300 back to 400 and the sting gun's ammo is untouched.
		Assert.Equal(400, player.Health);
		Assert.False(loot.gameObject.activeSelf);
		Assert.Equal(0, sting.armor);

		Game.Spawn<EnemySoldier1>(-0.7f).Drop(100);
		loot = Game.All<Item>().Single();
		loot.type = Item.TYPE.ARMOR;
		Game.Wait(0.1f);
		// Armor loot refills the empty sting gun to its full 250.
		Assert.Equal(250, sting.armor);
		Assert.False(loot.gameObject.activeSelf);
	}
}
