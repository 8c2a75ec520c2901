/*
 * Checks the enemy side of a battle: damage rules, kill counting, mission progress, coin drops,
 * the boss win, the combo counter and how the first tutorial gates the waves. Enemies come from
 * Play.Enemy or the stage's own waves and are hit directly through gethit_damage, so no player
 * input is needed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void AnEnemyHitUntilItDiesCountsOnceAndDropsItsCoins()
	{
		Play.Battle(0);
		var e = Play.Enemy(3, 0);
		int killed = 0;
		e.EnemyKilled += (s, a) => killed++;
		Play.Wait(0.1f);
		// Hits until the enemy is gone or 100 calls pass. The extra hit after the loop checks that
		// a dead enemy is not counted twice.
		for (int i = 0; i < 100 && e != null; i++) e.gethit_damage(200, 50, 0, 0, false);
		e.gethit_damage(200, 50, 0, 0, false);
		Assert.Equal(1, killed);
		Assert.Equal(1, GameManager.countEnemy);
		// One kill sets achievement entries 10 to 14 and daily entries 3 and 23 to 1. Entry 24
		// stays 0 because it is set only by the boss kill below.
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, GameManager.progressMision.Skip(10).Take(5));
		Assert.Equal(0, GameManager.progressMision[24]);
		Assert.Equal(1, GameManager.progressMisionDaily[3]);
		Assert.Equal(1, GameManager.progressMisionDaily[23]);
		// Exactly one Gold object exists, and it carries the enemy's numberCoin.
		Assert.Equal(e.numberCoin, Engine.AllObjects().Single(g => g.CompareTag("Gold")).GetComponent<CoinDrop>().numberCoin);
		Play.Wait(0.6f);
		Assert.True(e == null);
		Assert.Empty(GameManager.Enemy);
	}

	[Fact]
	public void TheTutorialBattlesFirstKillDropsTheGirlsItemOnce()
	{
		// Two kills in the tutorial battle give exactly one bag item: type 0, level 0, for hero 1.
		Play.Battle(0, 1);
		Play.Kill(Play.Enemy(0, 2));
		Play.Kill(Play.Enemy(0, 4));
		Play.Wait(0.1f);
		var item = Assert.Single(DataController.ItemBags);
		Assert.Equal((0, 0, 1), (item.typeOfItem, item.levelID, item.typeCha));
	}

	[Fact]
	public void DefencesTakeTheirShareAndACritDoubles()
	{
		Play.Battle(0);
		var e = Play.Enemy(14, 0);
		float hp = e.hp;
		// Each part loses its armor: (armorPhy + 100) and (armorMagic + 50) cost 150. A crit
		// doubles the physical 100 to 200, giving 350, and a zero hit still costs 10, giving 360.
		e.gethit_damage(e.armorPhy + 100, e.armorMagic + 50, 0, 0, false);
		Assert.Equal(hp - 150, e.hp);
		e.gethit_damage(e.armorPhy + 100, 0, 0, 0, true);
		Assert.Equal(hp - 350, e.hp);
		e.gethit_damage(0, 0, 0, 0, false);
		Assert.Equal(hp - 360, e.hp);
		// With no damage and the last two arguments set to 26 and 1, hp stays as it was.
		e.gethit_damage(0, 0, 26, 1, false);
		Assert.Equal(hp - 360, e.hp);
	}

	[Fact]
	public void TheBossOfABossStageWinsIt()
	{
		Play.Battle(9);
		// Stage 9 holds one enemy, the boss. Killing it sets isWin at once and marks achievement
		// 24 and daily 15.
		var boss = GameManager.Enemy.Single().GetComponent<EnemyController>();
		Assert.True(boss.isBoss);
		Play.Kill(boss);
		Assert.True(GameManager.isWin);
		Assert.Equal(1, GameManager.progressMision[24]);
		Assert.Equal(1, GameManager.progressMisionDaily[15]);
		Play.Wait(4.1f);
		Assert.NotNull(Play.Get<SystemWinController>());
		Assert.Equal(10, GameManager.key_stage);
	}

	[Fact]
	public void TheComboCountsHitsInARowAndEndsAfterAPause()
	{
		Play.Battle(0);
		var e = Play.Enemy(14, 0);
		Play.Wait(0.1f);
		// Three quick hits show x3 and record 3 in mission entry 29. After 2.1 quiet seconds the
		// combo is hidden.
		for (int i = 0; i < 3; i++) e.gethit_damage(1, 0, 0, 0, false);
		var combo = Play.Get<PlayerController>().combo;
		Play.Wait(0.1f);
		Assert.Equal("x3", combo.textMeshCombo.shown);
		Assert.Equal(3, GameManager.progressMision[29]);
		Play.Wait(2.1f);
		Assert.False(combo.gameObject.activeSelf);
		// A hit whose fourth argument is 2 does not bring the combo back, while one with 1
		// restarts it at x1 and leaves the recorded best at 3.
		e.gethit_damage(1, 0, 0, 2, false);
		Assert.False(combo.gameObject.activeSelf);
		e.gethit_damage(1, 0, 0, 1, false);
		Play.Wait(0.1f);
		Assert.Equal("x1", combo.textMeshCombo.shown);
		Assert.Equal(3, GameManager.progressMision[29]);
	}

	[Fact]
	public void ClosingTheFirstBattlesTutorialStartsTheWaves()
	{
		// The tutorial holds back the waves and hides Pause. Three Next taps set Tutorial to 1,
		// show Pause, close the tutorial and let enemies spawn.
		var ui = Play.Battle(0, 0);
		Play.Wait(3f);
		Assert.Empty(GameManager.Enemy);
		Assert.False(ui.Pause.activeSelf);
		Play.Tap("Next");
		Play.Tap("Next");
		Play.Tap("Next");
		Assert.Equal(1, GameManager.Tutorial);
		Assert.True(ui.Pause.activeSelf);
		Play.Wait(3f);
		Assert.NotEmpty(GameManager.Enemy);
		Assert.Null(Play.Get<TutorialGamePlay>());
	}
}
