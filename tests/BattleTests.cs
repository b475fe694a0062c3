/*
 * Drives battle scenarios through the Game helper on the stub engine, then asserts on game state:
 * enemy waves, allies bought with Space, turrets, victory, defeat, pause and nearest-target
 * searches. Each test starts from Game.Battle, advances time with Game.Wait or sends Game.Do
 * commands such as "key Space" or "click pause". It then reads the GameManager that Game.Battle
 * returns and static singletons such as PlayerController.instance. Time.timeScale and PlayerPrefs
 * are static in the stub engine, so their values survive a scene load, and the victory and pause
 * tests check them after "click menu".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	[Fact]
	public void WavesSendARandomEnemyEveryFiveSecondsThatMarchesAndDies()
	{
		GameManager m = Game.Battle();
		// At 4.9 s the list still holds only its two earlier entries. The next 0.2 s passes the
		// five-second mark, so the wave's enemy lands at index 2.
		Game.Wait(4.9f);
		Assert.Equal(2, m.listEnemy.Count);
		Game.Wait(0.2f);
		EnemySoldier enemy = m.listEnemy[2].GetComponent<EnemySoldier>();
		Assert.Contains(enemy.name, m.listEnemyType);
		float x = enemy.transform.position.x;
		Game.Wait(1);
		Assert.True(enemy.transform.position.x < x);
		Assert.Equal(EnemySoldier.STATE.MOVE, enemy.State);

		int money = PlayerController.instance.Money;
		enemy.GetDamage(1000);
		Assert.Equal(EnemySoldier.STATE.DIE, enemy.State);
		// A kill pays moneyBonus at once and drops the enemy from both enemy lists. The object
		// itself is only deactivated about two seconds later.
		Assert.Equal(money + enemy.moneyBonus, PlayerController.instance.Money);
		Assert.DoesNotContain(enemy.gameObject, m.listEnemy.Concat(m.listEnemyFly));
		Game.Wait(2.1f);
		Assert.False(enemy.gameObject.activeSelf);
	}

	[Fact]
	public void EnemiesStopToAttackWhatIsAheadInRange()
	{
		Game.Battle();
		// Spawned at x 2 and walking left, the enemy must halt between 1.9 and 2 within one
		// second, and by then it has brought the player's Health below 400.
		EnemySoldier1 enemy = Game.Spawn<EnemySoldier1>(2);
		Game.Wait(1);
		Assert.Equal(EnemySoldier.STATE.ATTACK, enemy.State);
		Assert.InRange(enemy.transform.position.x, 1.9f, 2);
		Assert.True(PlayerController.instance.Health < 400);
	}

	[Fact]
	public void SpaceSendsEveryAffordableAllyForTheDearestCost()
	{
		GameManager m = Game.Battle();
		Assert.True(m.guide.activeSelf);
		// Before Space, ally button 10 is white and button 11 is black. After Space, money is
		// exactly 0 and every icon is black.
		Assert.Equal(Color.white, m.listAllyBt[10].icon.color);
		Assert.Equal(Color.black, m.listAllyBt[11].icon.color);
		Game.Do("key Space");
		Assert.Equal(0, PlayerController.instance.Money);
		Assert.False(m.guide.activeSelf);
		Assert.All(m.listAllyBt, b => Assert.Equal(Color.black, b.icon.color));
		Assert.Equal(2, m.listAlly.Count);
		// Bought allies do not appear all at once: one joins listAlly after 0.1 s and another
		// after 4 s more. The first button then shows x2 and $100.
		Game.Wait(0.1f);
		Assert.Equal(2 + 1, m.listAlly.Count);
		Assert.Equal("x2", m.listAllyBt[0].totalTxt.text);
		Assert.Equal("$100", m.listAllyBt[0].costTxt.text);

		Game.Wait(4);
		Assert.Equal(2 + 2, m.listAlly.Count);
		// With no money left, a second Space adds nothing, so the count stays at 2 + 2.
		Game.Do("key Space");
		Assert.Equal(0, PlayerController.instance.Money);
		Assert.Equal(2 + 2, m.listAlly.Count);
	}

	[Fact]
	public void AlliesMarchRightAttackEnemiesAheadAndDie()
	{
		GameManager m = Game.Battle();
		AllySoldier1 ally = Game.Spawn<AllySoldier1>(4);
		Game.Wait(0.5f);
		Assert.Equal(AllySoldier.STATE.MOVE, ally.State);
		Assert.True(ally.transform.position.x > 4);

		EnemySoldier enemy = Game.Spawn<EnemySmallTank>(7.5f);
		Game.Wait(0.1f);
		Assert.Equal(AllySoldier.STATE.ATTACK, ally.State);
		Game.Wait(1.6f);
		Assert.True(enemy.Health < enemy.healthMax);

		ally.GetDamage(1000);
		Assert.Equal(AllySoldier.STATE.DIE, ally.State);
		Assert.DoesNotContain(ally.gameObject, m.listAlly);
		// Death removes the ally from listAlly and moves its object to layer 14.
		Assert.Equal(14, ally.gameObject.layer);

		AllyPlane02 plane = Game.Spawn<AllyPlane02>(enemy.transform.position.x);
		plane.GetDamage(1000);
		Game.Wait(0.5f);
		Assert.Equal(AllySoldier.STATE.DIE, plane.State);
		// Killing an AllyPlane02 yields three Ally02Rocket objects within 0.5 s. The last line
		// kills a plane at x -40 without asserting anything, so only an exception thrown from
		// GetDamage itself would fail it.
		Assert.Equal(3, Game.All<Ally02Rocket>().Length);
		Game.Spawn<AllyPlane02>(-40).GetDamage(1000);
	}

	[Fact]
	public void TurretsFireASpreadOfThreeAtTheNearestEnemyInRange()
	{
		Game.Battle();
		Game.Spawn<EnemySoldier5>(3.5f);
		Game.Wait(0.6f);
		BulletFlyPlayer[] shots = Game.All<BulletFlyPlayer>().Where(b => b.name == "BulletTurretAlly").ToArray();
		Assert.Equal(3, shots.Length);
		Assert.All(shots, b => Assert.Equal(4, b.damage));
		// Adding 90 and wrapping with Repeat turns z angles near 0 into values near 90 with no
		// jump at 360; for instance -25, 0 and 25 become 65, 90 and 115. Once sorted, neighbours
		// must lie 25 degrees apart to two decimal places.
		float[] angles = shots.Select(b => Mathf.Repeat(b.transform.eulerAngles.z + 90, 360)).OrderBy(a => a).ToArray();
		Assert.Equal(25, angles[1] - angles[0], 2);
		Assert.Equal(25, angles[2] - angles[1], 2);
		Assert.True(shots[0].transform.right.x > 0);
	}

	[Fact]
	public void ADestroyedTurretLeavesItsWreckExplodesAndPays()
	{
		GameManager m = Game.Battle();
		Turret turret = Game.All<Turret>()[0];
		turret.GetDamage(1000);
		// No frame runs between GetDamage and these checks, so the wreck sprite, hidden gun,
		// disabled collider, Explosion and payment all happen inside that call.
		Assert.Equal("wreck", turret.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(turret.gun.gameObject.activeSelf);
		Assert.False(turret.GetComponent<Collider2D>().enabled);
		Assert.Contains(Game.All<Explode>(), e => e.name == "Explosion");
		Assert.Equal(6000, PlayerController.instance.Money);
		Assert.Equal(1, Turret.totalTurret);
		Assert.DoesNotContain(turret.gameObject, m.listEnemy);
	}

	[Fact]
	public void BuyingAlliesWinsTheBattleAndOpensTheNextMap()
	{
		GameManager m = Game.Battle();
		// Up to 20 rounds of Space followed by ten seconds of waiting, at most 200 s of game time,
		// stopping as soon as the victory panel shows.
		for (int i = 0; i < 20 && !m.victory.activeSelf; i++) Game.Do("key Space", "wait 10");
		Assert.True(m.victory.activeSelf);
		Assert.False(m.gameOver.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// PlayerPrefs lives in memory in the stub engine, so this map value carries into the Menu
		// scene, where level 2's unlockView shows.
		Assert.Equal(2, PlayerPrefs.GetInt("map"));

		Assert.Equal("loaded Menu", Game.Do("click menu"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Scenes.levels[1].unlockView.activeSelf);
		Game.Do("click level2");
		Assert.Equal(2, Turret.totalTurret);
		Assert.Equal(2, TurretAlly.totalTurret);
		Game.Wait(1);
		Assert.False(GameManager.instance.victory.activeSelf);
	}

	[Fact]
	public void LosingTheAllyTurretsEndsTheGame()
	{
		GameManager m = Game.Battle();
		foreach (TurretAlly turret in Game.All<TurretAlly>()) turret.GetDamage(1000);
		Game.Wait(0.1f);
		Assert.True(m.gameOver.activeSelf);
		Assert.False(m.victory.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// GetInt with a default of 1 returns 1 whether the key is unset or holds 1, so the test
		// only proves that defeat did not raise the map.
		Assert.Equal(1, PlayerPrefs.GetInt("map", 1));
	}

	[Fact]
	public void PauseFreezesTheBattleUntilContinueAndMenuLeavesIt()
	{
		GameManager m = Game.Battle();
		EnemySoldier enemy = Game.Spawn<EnemySoldier1>(10);
		Game.Do("click pause");
		Assert.True(m.pause.activeSelf);
		float x = enemy.transform.position.x;
		Game.Wait(6);
		Assert.Equal(x, enemy.transform.position.x);
		// Six seconds of frozen time bring no five-second wave, so listEnemy holds 3: the two
		// earlier entries plus the spawned enemy.
		Assert.Equal(3, m.listEnemy.Count);

		Game.Do("click continue");
		Assert.False(m.pause.activeSelf);
		Game.Wait(1);
		Assert.True(enemy.transform.position.x < x);

		Game.Do("click pause");
		Assert.Equal("loaded Menu", Game.Do("click menu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NearestSearchesKeepToTheirRangeAndKinds()
	{
		GameManager m = Game.Battle();
		EnemySoldier ground = Game.Spawn<EnemySoldier1>(8);
		EnemyChopper flying = Game.Spawn<EnemyChopper02>(8);
		Vector3 at = new Vector3(8, 0, 0);
		// The ground enemy at x 8 is missed at range 1 but found at 1.01, which places the
		// search's cut-off for it between those two values.
		Assert.Null(m.FindNearestEnemy(at, 1));
		Assert.Same(ground.gameObject, m.FindNearestEnemy(at, 1.01f));
		Assert.Same(flying.gameObject, m.FindNearestEnemy(at + Vector3.up, 3, true));
		Assert.Single(m.FindNearestEnemies(at, 3));
		// Passing true brings flying enemies into the result: one enemy is found without it and
		// two with it.
		Assert.Equal(2, m.FindNearestEnemies(at, 3, true).Count);

		AllySoldier ally = Game.Spawn<AllySoldier1>(-0.5f);
		Vector3 beside = new Vector3(-0.2f, -1, 0);
		// At x -0.2 the player's object beats the ally at -0.5 and comes first in
		// FindNearestAllies. Half a unit further right, the ally is nearest instead.
		Assert.Same(PlayerController.instance.gameObject, m.FindNearestAlly(beside, 1));
		Assert.Equal(new[] { PlayerController.instance.gameObject, ally.gameObject }, m.FindNearestAllies(beside, 1));
		Assert.Same(ally.gameObject, m.FindNearestAlly(beside + Vector3.right * 0.5f, 1));
	}
}
