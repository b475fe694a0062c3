/*
 * Checks, in level 1, the effects that follow combat: health bars, hit tints, loot, camera, the
 * opening banner, sounds, rockets and pooled bullets. Each test first calls Game.Battle, which
 * wipes the save, seeds Random with 1, releases every key and clicks level 1 from the menu, so no
 * test depends on another's state. Units come from the "Enemy" pool through Game.Spawn, which also
 * calls Init. Time moves only through Game.Wait or "wait" commands, so each assertion sits at a
 * known time after the action.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	[Fact]
	public void AHealthBarShowsOnDamageFollowsAndHidesAfterTwoSecondsOrAtZero()
	{
		Game.Battle();
		EnemySoldier enemy = Game.Spawn<EnemySoldier5>(10);
		enemy.GetDamage(10);
		HealthBar bar = Game.All<HealthBar>().Single();
		Game.Wait(0.1f);
		Assert.Equal(100, bar.progress.width);
		Assert.True(enemy.isShowHealth);
		Game.Wait(0.4f);
		Camera ui = HealthBarPool.instance.uiCam, cam = HealthBarPool.instance.gameCam;
		// The bar should sit 0.8 units above the enemy, mapped from the game camera to the screen
		// and then into the UI camera's world, compared to three decimals.
		Assert.Equal(ui.ScreenToWorldPoint(cam.WorldToScreenPoint(enemy.transform.position + Vector3.up * 0.8f)).x, bar.transform.position.x, 3);
		// At 2.1 seconds the bar is hidden and back in the pool, and a second hit must reuse that
		// same bar.
		Game.Wait(1.6f);
		Assert.False(bar.gameObject.activeSelf);
		Assert.False(enemy.isShowHealth);
		Assert.Contains(bar, HealthBarPool.instance.listPool);

		enemy.GetDamage(5);
		Assert.Same(bar, Game.All<HealthBar>().Single());
		Game.Wait(0.1f);
		Assert.Equal(75, bar.progress.width);
		// Fifty damage is more than the health left, so health clamps to 0 and the bar hides at
		// once, without the two-second delay.
		enemy.GetDamage(50);
		Assert.Equal(0, enemy.Health);
		Game.Wait(0.1f);
		Assert.False(bar.gameObject.activeSelf);
	}

	[Fact]
	public void HealthNeverFallsBelowZeroAndOnlyADropShowsABar()
	{
		Game.Battle();
		EnemySoldier enemy = Game.Spawn<EnemySoldier5>(10);
		// Health starts 5 above its maximum and no bar exists yet; two hits still leave exactly
		// one bar.
		enemy.Health = enemy.healthMax + 5;
		Assert.Empty(Game.All<HealthBar>());
		enemy.GetDamage(10);
		enemy.GetDamage(10);
		Assert.Single(Game.All<HealthBar>());
		Game.Wait(0.1f);
		// At 0.1 seconds the tint is partway, with green between 0.1 and 0.9; by 0.5 seconds it
		// has returned to white.
		Assert.InRange(enemy.GetComponent<SpriteRenderer>().color.g, 0.1f, 0.9f);
		Game.Wait(0.4f);
		Assert.Equal(Color.white, enemy.GetComponent<SpriteRenderer>().color);
		enemy.GetDamage(100);
		Assert.Equal(0, enemy.Health);
	}

	[Fact]
	public void LootIsThrownUpFadesOutAndGoesBackToThePool()
	{
		Game.Battle();
		Game.Spawn<EnemySoldier1>(10).Drop(100);
		Item loot = Game.All<Item>().Single();
		Assert.Contains(loot.GetComponent<SpriteRenderer>().sprite.name, new[] { "health", "armor" });
		// The sprite name must match the item type, health or armor.
		Assert.Equal(loot.type == Item.TYPE.HEALTH ? "health" : "armor", loot.GetComponent<SpriteRenderer>().sprite.name);
		float y = loot.transform.position.y;
		Game.Wait(0.2f);
		Assert.True(loot.transform.position.y > y);
		Game.Wait(4);
		// About 4.2 seconds after the drop the loot is half faded; by 8.7 seconds it is back in
		// the pool.
		Assert.InRange(loot.GetComponent<SpriteRenderer>().color.a, 0.4f, 0.6f);
		Game.Wait(4.5f);
		Assert.False(loot.gameObject.activeSelf);

		for (int i = 0; i < 10; i++)
		{
			Game.Spawn<EnemyChopper02>(10).GetDamage(1000);
			Game.Spawn<EnemyPlane01>(10).GetDamage(1000);
		}
		// Twenty kills with random drops give a range of 1 to 40 items rather than an exact count.
		Assert.InRange(Game.All<Item>().Length, 1, 40);
	}

	[Fact]
	public void TheCameraFollowsThePlayerButNotPastTheLeftEdge()
	{
		Game.Battle();
		Transform cam = Camera.main.transform;
		Game.Do("hold RightArrow", "wait 2", "release RightArrow", "wait 2");
		Assert.Equal(PlayerController.instance.transform.position.x, cam.position.x, 1);
		// The camera follows on x only; y stays at 0.
		Assert.Equal(0, cam.position.y, 3);
		Game.Do("hold LeftArrow", "wait 3", "release LeftArrow", "wait 2");
		// After walking left for longer than the right walk, the camera stops at x 0 instead of
		// following.
		Assert.Equal(0, cam.position.x, 2);
	}

	[Fact]
	public void TheBannerGrowsThenFadesAway()
	{
		Game.Battle();
		AutoScale banner = Game.All<AutoScale>().Single();
		Assert.InRange(banner.spr.width, 100, 599);
		Game.Wait(0.7f);
		// At 0.7 seconds the banner is at its full width of 610 and already fading; by 1.7 seconds
		// it is hidden.
		Assert.Equal(610, banner.spr.width);
		Assert.InRange(banner.spr.alpha, 0.1f, 0.99f);
		Game.Wait(1);
		Assert.False(banner.gameObject.activeSelf);
	}

	[Fact]
	public void SoundsPlayAndStopByName()
	{
		Game.Battle();
		// Single throws when no playing source, or more than one, has the clip name, so each
		// lookup also checks there is one source per sound.
		AudioSource Source(string name) => Game.All<AudioSource>().Single(s => s.clip.name == name);
		Assert.True(Source("jungleBGM").isPlaying);
		EnemyChopper chopper = Game.Spawn<EnemyChopper02>(5.95f);
		Game.Wait(0.1f);
		Assert.True(Source("chopper").isPlaying);
		chopper.GetDamage(1000);
		// Killing the chopper stops its sound and starts the explosion sound.
		Assert.False(Source("chopper").isPlaying);
		Assert.True(Source("explosion").isPlaying);
	}

	[Fact]
	public void RocketsFlyTheirWayAndExplodeOnWhatTheyHit()
	{
		Game.Battle();
		AllyChopper2 chopper = Game.Spawn<AllyChopper2>(4.5f);
		EnemySoldier tank = Game.Spawn<EnemySmallTank>(7.5f);
		Game.Wait(0.4f);
		Ally02Rocket rocket = Game.All<Ally02Rocket>().First();
		// Rockets fly right at 4 units per second from the ally chopper at 4.5 toward the tank at
		// 7.5.
		Assert.Equal(4, rocket.GetComponent<Rigidbody2D>().velocity.x);
		Assert.True(rocket.transform.position.x > chopper.transform.position.x);

		Game.Wait(1f);
		Assert.True(tank.Health < tank.healthMax);
		Explode hit = Game.All<Explode>().First(e => e.name == "Hit");
		Assert.True(hit.anim.GetCurrentAnimatorStateInfo(0).IsName("idle"));

		PlayerController player = PlayerController.instance;
		// An enemy chopper 5 units ahead of the player must hurt the player within 2 seconds.
		Game.Spawn<EnemyChopper02>(player.transform.position.x + 5);
		Game.Wait(2f);
		Assert.True(player.Health < player.healthMax);
	}

	[Fact]
	public void ABulletLeavingTheViewGoesBackToThePool()
	{
		Game.Battle();
		Game.Do("key X");
		Bullet shot = Game.All<PistolBullet>().Single();
		Game.Wait(0.3f);
		Assert.True(shot.gameObject.activeSelf);
		Game.Wait(0.5f);
		// The pistol shot is still active at 0.3 seconds and pooled by 0.8 seconds, once it leaves
		// the view.
		Assert.False(shot.gameObject.activeSelf);
	}
}
