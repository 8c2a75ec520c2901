/*
 * Runs the battle scene frame by frame through Play and Engine, checking skills, potions, hero
 * swapping, the ghost gauge, drops, status effects, traps, the map skill, and the endless and
 * Freeze floors. Skilled sets up most tests: a fresh session at tutorial 0 and stage 0, equal mana
 * for both heroes, skill slots 1, 3, 4 and 5 at level 1, then GamePlay is loaded and XJ destroyed.
 * Other tests enter through Play.Battle or FreezeFloor. TakeTheGate moves to the next floor, but
 * only after the gate has come out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleDetailTests
{
	static PlayerController Player() { return Play.Get<PlayerController>(); }
	static string Text(string name) { return Play.Find(name).GetComponent<tk2dTextMesh>().text; }
	/// <summary>
	/// A button counts as tappable only while GameHost lists it, which is how the tests see
	/// cooldowns.
	/// </summary>
	static bool CanTap(string name) { return GameHost.Buttons().Any(g => g.name == name); }

	// A battle held at the first battle's tutorial (so no waves come), with no traps, every skill
	// bought and mana to spare.
	static void Skilled(int mana = 10000)
	{
		Play.Start();
		GameManager.Tutorial = 0;
		GameManager.stage = 0;
		GameManager.ManaBoy = GameManager.ManaGirl = mana;
		// Slots 1, 3, 4 and 5 back Skill0 to Skill3, as the per-slot exp checks after using all
		// four show.
		foreach (var i in new[] { 1, 3, 4, 5 }) GameManager.levelSkillBoy[i] = GameManager.levelSkillGirl[i] = 1;
		Play.Load("GamePlay");
		Object.Destroy(Play.Find("XJ"));
	}

	// Runs frames, noting the sounds played meanwhile.
	static HashSet<string> Sounds(float seconds)
	{
		var heard = new HashSet<string>();
		// Runs seconds × 60 frames, so 3.5 seconds is 210 frames; any object named "Audio: X" in
		// any frame adds X.
		for (int i = 0; i < seconds * 60; i++)
		{
			Engine.Frame();
			foreach (var g in Engine.AllObjects()) if (g.name.StartsWith("Audio: ")) heard.Add(g.name.Substring(7));
		}
		return heard;
	}

	[Fact]
	public void TheBoysFourSkillsSpendManaCoolDownGainExpAndHit()
	{
		Skilled();
		// The dummy is placed close enough that each of the four skills reaches it.
		var near = Play.Dummy(-2.5f);
		// The four costs sum to 2250, so 10000 - 2250 = 7750 must be shown afterwards.
		int[] mana = { 150, 500, 800, 800 };
		for (int k = 0; k < 4; k++)
		{
			Play.Tap("Skill" + k);
			Play.Wait(0.05f);
			// The button vanishes right after use while its cooldown runs.
			Assert.False(CanTap("Skill" + k));
			float hp = near.hp;
			Play.Wait(3f);
			Assert.True(near.hp < hp, "skill " + k);
		}
		Assert.Equal((10000 - mana.Sum()).ToString(), Text("textMeshMana"));
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 1, 3, 4, 5 }.Select(i => GameManager.expLevelSkillBoy[i]));
		// After the loop's waits, Skill0 is ready again but Skill3 is still cooling down.
		Assert.True(CanTap("Skill0"));
		Assert.False(CanTap("Skill3"));
	}

	[Fact]
	public void TheGirlsFourSkillsSpendManaGainExpHitAndSoundHerOwn()
	{
		Skilled();
		Play.Tap("BGGirl");
		Play.Wait(3.5f);
		var near = Play.Dummy(-2.2f);
		// The four costs sum to 5480, so 4520 mana must remain.
		int[] mana = { 180, 800, 1500, 3000 };
		var heard = new HashSet<string>();
		for (int k = 0; k < 4; k++)
		{
			float hp = near.hp;
			Play.Tap("Skill" + k);
			heard.UnionWith(Sounds(3.5f));
			Assert.True(near.hp < hp, "skill " + k);
		}
		Assert.Equal((10000 - mana.Sum()).ToString(), Text("textMeshMana"));
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 1, 3, 4, 5 }.Select(i => GameManager.expLevelSkillGirl[i]));
		// Every girl skill sound must be heard, and the boy's second to fourth skill sounds never.
		Assert.Superset(new HashSet<string> { "GSkill1", "GSkill2", "GSkill3", "GSkill4" }, heard);
		Assert.DoesNotContain("BSkill2", heard);
		Assert.DoesNotContain("BSkill3", heard);
		Assert.DoesNotContain("BSkill4", heard);
	}

	[Fact]
	public void ASkillIsRefusedWithoutMana()
	{
		// 100 mana is below Skill0's 150, so nothing is spent, no exp is gained and the button
		// stays.
		Skilled(100);
		Play.Tap("Skill0");
		Play.Wait(0.05f);
		Assert.Equal("100", Text("textMeshMana"));
		Assert.Equal(0, GameManager.expLevelSkillBoy[1]);
		Assert.True(CanTap("Skill0"));
	}

	[Fact]
	public void PotionsRefillFromTheBottlesAndVipRefillsBelowThePercent()
	{
		Skilled(1000);
		Play.Tap("Skill0");
		Play.Wait(0.05f);
		// BuffMana returns the 150 spent, showing 1000 and leaving 850 in the mana bottles.
		Play.Tap("BuffMana");
		Play.Wait(0.05f);
		Assert.Equal(("1000", 850), (Text("textMeshMana"), GameManager.totalbottleMana));
		// BuffHealth refills only as far as the bottles reach: after a 3000 hit, health shows 8000
		// and the bottles are empty.
		Player().get_HitEnemy(3000, 0);
		Play.Tap("BuffHealth");
		Play.Wait(0.05f);
		Assert.Equal(("8000", 0), (Text("textMeshHealth"), GameManager.totalbottleHealth));
		// With VIP and percentRecover 50, a 6000 hit from 8000 is refilled at once: 2000 + 5000 =
		// 7000, using every bottle point.
		GameManager.totalbottleHealth = 5000;
		GameManager.percentRecover = 50;
		Player().get_HitEnemy(6000, 0);
		Play.Wait(0.05f);
		Assert.Equal(("7000", 0), (Text("textMeshHealth"), GameManager.totalbottleHealth));
		// Without VIP nothing refills: 7000 - 4000 = 3000, and the bottles keep 5000.
		GameManager.isVIP = false;
		GameManager.totalbottleHealth = 5000;
		Player().get_HitEnemy(4000, 0);
		Play.Wait(0.05f);
		Assert.Equal(("3000", 5000), (Text("textMeshHealth"), GameManager.totalbottleHealth));
	}

	[Fact]
	public void SwappingHeroesSwapsStatsSkeletonAndClothes()
	{
		Play.Start();
		GameManager.Tutorial = 2;
		// HpGirl is set before loading so the swap shows in the health text.
		GameManager.HpGirl = 4321;
		Play.Load("GamePlay");
		var p = Player();
		var girlOnly = new List<Spine.Attachment>();
		// Slot 24 is empty on the boy's skin; after the swap, the skeleton uses skedata[1] and the
		// slot is filled.
		p.skeletonAnimationHead.skeleton.Skin.FindAttachmentsForSlot(24, girlOnly);
		Assert.Empty(girlOnly);
		Play.Tap("BGGirl");
		Play.Wait(0.05f);
		Assert.Equal("4321", Text("textMeshHealth"));
		Play.Wait(1f);
		Assert.Same(p.skedata[1], p.skeletonAnimationHead.skeletonDataAsset);
		p.skeletonAnimationHead.skeleton.Skin.FindAttachmentsForSlot(24, girlOnly);
		Assert.NotEmpty(girlOnly);
	}

	[Fact]
	public void AFullGhostGaugeTransformsForTenSecondsWithThePetAttack()
	{
		Skilled();
		var p = Player();
		// Ninety-nine hits leave the gauge short; the hundredth spawns PetAttack and sets the clip
		// to 0, and 10.1 seconds later the clip is below -0.9 and PetAttack is gone.
		for (int i = 0; i < 99; i++) p.get_HitEnemy(0, 0);
		Assert.Null(Play.Find("PetAttack"));
		p.get_HitEnemy(0, 0);
		Assert.NotNull(Play.Find("PetAttack"));
		Assert.Equal(0f, p.clipTransform.ClipRect.x);
		Play.Wait(10.1f);
		Assert.True(p.clipTransform.ClipRect.x < -0.9f);
		Assert.Null(Play.Find("PetAttack"));
	}

	[Fact]
	public void DropsLandAndArePickedUpOnce()
	{
		Skilled();
		var prefabs = Play.Dummy(5);
		int coins = GameManager.totalCoin;
		// All dropped at one point above the enemy, as a kill drops them: they touch in mid-air.
		var coin = (GameObject)Object.Instantiate(prefabs.coinDrop, new Vector3(5, 0.7f, 0), Quaternion.identity);
		coin.GetComponent<CoinDrop>().numberCoin = 25;
		// Nine drops in all: the coin, every pickup and jewel prefab, and one item.
		foreach (var d in prefabs.pickupDrop.Concat(prefabs.jewelDrop).Append(prefabs.itemDrop))
			Object.Instantiate(d, new Vector3(5, 0.7f, 0), Quaternion.identity);
		Play.Wait(3f);
		var drops = Engine.AllObjects().Where(g => g.GetComponent<AllDrop>() != null).ToList();
		Assert.Equal(9, drops.Count);
		// Each drop must land at y 0.25 with its collider set as a trigger.
		Assert.All(drops, d => Assert.Equal((0.25f, true), ((float)System.Math.Round(d.transform.position.y, 2), d.GetComponent<BoxCollider2D>().isTrigger)));
		// Walking right through the pile must count every drop once: coin +25, one bag item, and
		// an empty ListItemDrop.
		GameHost.Send("Player", "OnMoveJoy", new[] { 1f, 0f });
		Play.Wait(4f);
		Assert.Equal(coins + 25, GameManager.totalCoin);
		Assert.Equal((1300, 1300, 1, 1), (GameManager.totalbottleHealth, GameManager.totalbottleMana, GameManager.numberSlender, GameManager.numberCandy));
		Assert.Equal((3, 1, 1), (GameManager.numberJewelUP[0], GameManager.numberJewelUPMax[0], GameManager.JewelCraft.Sum()));
		Assert.Equal(1, GameManager.numberJewelIncrease.Sum());
		Assert.Single(DataController.ItemBags);
		Assert.Empty(GameManager.ListItemDrop);
	}

	[Fact]
	public void StatusEffectsHoldEnemiesAndHurtThePlayer()
	{
		Skilled();
		var e = Play.Enemy(14, 3);
		e.rangeAttack = -1;
		Play.Wait(0.05f);
		// Ice holds the enemy still for more than 2 seconds but less than 3.5.
		e.Ice();
		float x = e.transform.position.x, hp = e.hp;
		Play.Wait(2f);
		Assert.Equal(x, e.transform.position.x);
		Play.Wait(1.5f);
		Assert.True(e.transform.position.x < x);
		e.Poison();
		Play.Wait(3.5f);
		// Poison deals 6 ticks of 2% of the starting hp, truncated; for example, 5000 hp loses 6 ×
		// 100 = 600.
		Assert.Equal(hp - 6 * (int)(hp * 2 / 100), e.hp);
		var p = Player();
		p.Poison();
		Play.Wait(3.5f);
		// The player loses 6 ticks of 200 from 10000, and the effect is gone 3 seconds later.
		Assert.Equal((10000 - 6 * 200).ToString(), Text("textMeshHealth"));
		Play.Wait(3f);
		Assert.Null(Play.Find("Effect/EffPoison"));
		// Skull's effect shows at once and is gone within 3 seconds.
		p.Skull();
		Assert.NotNull(Play.Find("Effect/Effskullcap"));
		Play.Wait(3f);
		Assert.Null(Play.Find("Effect/Effskullcap"));
	}

	[Fact]
	public void AWarningThenTheStagesTrapStrikesThePlayer()
	{
		// On stage 0 a warning comes 3.05 seconds in, then a type-0 trap; up to 200 frames run
		// until its EffSock effect appears. Stage 52 uses type 1.
		Play.Battle(0);
		Play.Wait(3.05f);
		Assert.NotNull(Play.Find("WarningTrap"));
		Play.Wait(3.3f);
		Assert.NotNull(Play.Get<TrapController>());
		Assert.Equal(0, Play.Get<TrapController>().typeTrap);
		for (int i = 0; i < 200 && Play.Find("Effect/EffSock") == null; i++) Engine.Frame();
		Assert.NotNull(Play.Find("Effect/EffSock"));
		Play.Battle(52);
		Play.Wait(6.4f);
		Assert.Equal(1, Play.Get<TrapController>().typeTrap);
	}

	[Fact]
	public void TheMapSkillHitsEveryEnemyAndCoolsDownForVipOnly()
	{
		Skilled();
		var a = Play.Dummy(-2);
		var b = Play.Dummy(6);
		Play.Wait(0.05f);
		Play.Tap("SkillMap");
		// SkillMap must hit both the near and the far dummy.
		Assert.True(a.hp < 5200 && b.hp < 5200);
		Assert.False(CanTap("SkillMap"));
		// Thirty-two seconds covers the cooldown; without VIP the next tap does no damage and
		// raises notice type 4.
		Play.Wait(32f);
		Assert.True(CanTap("SkillMap"));
		GameManager.isVIP = false;
		float hp = a.hp;
		Play.Tap("SkillMap");
		Assert.Equal(hp, a.hp);
		Assert.Equal(4, Play.Get<NotificeController>().type);
	}

	[Fact]
	public void EndlessFloorsOpenWhenBothBossesFall()
	{
		// Stage 50 starts with two id-18 bosses, and the gate opens only when both are dead.
		Play.Battle(50);
		Play.Wait(1.1f);
		Assert.Equal(2, GameManager.Enemy.Count);
		Assert.All(GameManager.Enemy, e => Assert.Equal(18, e.GetComponent<EnemyController>().id));
		Play.Kill(GameManager.Enemy[0].GetComponent<EnemyController>());
		Assert.False(GameManager.isNextOK);
		Play.Kill(GameManager.Enemy[1].GetComponent<EnemyController>());
		Assert.True(GameManager.isNextOK);
		TakeTheGate();
		Assert.Equal(1, GameManager.layer);
		Assert.Equal("Endless - Floor 2", Play.Find("textMeshStage").GetComponent<tk2dTextMesh>().shown);
		// Floors 2 to 100 are each cleared by KillAll; the loop stops on floor 100 without taking
		// the gate, and clearing that floor wins.
		for (int floor = 2; floor <= 100; floor++)
		{
			Play.Wait(1.1f);
			Play.KillAll();
			if (floor == 100) break;
			TakeTheGate();
		}
		Assert.Equal("Endless - Floor 100", Play.Find("textMeshStage").GetComponent<tk2dTextMesh>().shown);
		Assert.True(GameManager.isWin);
	}

	// Steps the hero into the gate once it has come out.
	static void TakeTheGate()
	{
		// The 2.1 second wait lets the gate come out before the hero is placed on it, and the 0.1
		// second wait lets the entry register.
		Play.Wait(2.1f);
		Player().transform.position = Play.Find("NextStage").transform.position;
		Play.Wait(0.1f);
	}

	// Enters the Freeze bonus map at a kept floor, once its first enemies are out.
	static void FreezeFloor(int floor)
	{
		Play.Start();
		GameManager.Tutorial = 2;
		GameManager.stage = 53;
		// floorEndless[2] holds the Freeze map's kept floor and is set before loading so the map
		// starts there.
		GameManager.floorEndless[2] = floor;
		Play.Load("GamePlay");
		Play.Wait(1.1f);
	}

	[Fact]
	public void BonusFloorsNeedTheirKillsAndAreKept()
	{
		FreezeFloor(2);
		var minions = GameManager.Enemy.Select(e => e.GetComponent<EnemyController>()).ToList();
		Assert.Equal(2, minions.Count);
		Play.Kill(minions[0]);
		Assert.False(GameManager.isNextOK);
		Play.Kill(minions[1]);
		Assert.True(GameManager.isNextOK);
		TakeTheGate();
		// Taking the gate raises the kept floor to 3; clearing floor 100 wins, resets it to 1, and
		// the win screen is up 4.1 seconds later.
		Assert.Equal(3, GameManager.floorEndless[2]);
		Assert.Equal("Freeze- Floor 3", Play.Find("textMeshStage").GetComponent<tk2dTextMesh>().shown);
		FreezeFloor(100);
		Play.Kill(GameManager.Enemy.Single().GetComponent<EnemyController>());
		Assert.True(GameManager.isWin);
		Assert.Equal(1, GameManager.floorEndless[2]);
		Play.Wait(4.1f);
		Assert.NotNull(Play.Get<SystemWinController>());
	}
}
