/*
 * Covers what happens after kills: jewel pickups by an auto-loot pet, the craft gem's sprite, the
 * exp bar after a level up and the ghost bar after a hero swap. Drop borrows jewel prefabs from a
 * spawned enemy and places them directly, so no real kill is needed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests
{
	static GameObject Drop(int typeJewel, Vector3 at)
	{
		// The prefab comes from the jewelDrop array of a spawned enemy, indexed by jewel type, and
		// its typeJewel is set to match.
		var prefab = Play.Enemy(0, 5).jewelDrop[typeJewel];
		var g = (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
		g.GetComponent<JewelDrop>().typeJewel = typeJewel;
		return g;
	}

	[Fact]
	public void TheAutoLootPetCreditsUpgradeJewelsToTheirOwnCounters()
	{
		Play.Start();
		// A pet with id 7 is equipped through boy slot 6 before Load, and the test expects its
		// isAuto to be 1.
		DataController.PetBags.Add(InfoPet.Create(7, 0, 1, 1, 0, 0, 1));
		GameManager.indexItemBoy[6] = 7;
		Play.Load("GamePlay");
		var pet = Play.Get<PetsController>();
		Assert.Equal(1, pet.isAuto);
		var up = Drop(0, new Vector3(9, 5, 0));
		var max = Drop(1, new Vector3(9, 5, 0));
		Play.Wait(0.05f);
		// The drops are spawned away from the pet and then moved onto it, so the pickup comes from
		// the pet, not from the spawn.
		up.transform.position = pet.transform.position;
		max.transform.position = pet.transform.position;
		Play.Wait(0.05f);
		// Type 0 adds 3 to numberJewelUP[0] and type 1 adds 1 to numberJewelUPMax[0], and no craft
		// counter changes.
		Assert.Equal(3, GameManager.numberJewelUP[0]);
		Assert.Equal(1, GameManager.numberJewelUPMax[0]);
		Assert.All(GameManager.JewelCraft, n => Assert.Equal(0, n));
	}

	[Fact]
	public void ADroppedCraftGemShowsItsOwnPicture()
	{
		Play.Battle(0);
		var gem = Drop(2, new Vector3(9, 5, 0)).GetComponent<JewelDrop>();
		Play.Wait(0.05f);
		// The sprite name is "gem_" followed by the gem's own type.
		Assert.Equal("gem_" + gem.type, gem.spriteJewel.spriteName);
	}

	[Fact]
	public void AKillThatLevelsUpSetsTheExpBarFromTheLeftover()
	{
		Play.Start();
		// One exp short of the first level's cap, so a kill carries the boy to level 2.
		GameManager.Exp = GameManager.maxExp[0] - 1;
		Play.Load("GamePlay");
		var e = Play.Enemy(0, 0);
		Play.Wait(0.05f);
		Play.Kill(e);
		Assert.Equal(2, GameManager.lvBoy);
		// The bar's clip x is -1 plus the leftover exp divided by maxExp[1].
		Assert.Equal(-1f + (float)GameManager.Exp / GameManager.maxExp[1], Play.Get<PlayerController>().clipExp.ClipRect.x, 4);
	}

	[Fact]
	public void AfterASwapTheGhostBarIsAShareOfTwoHundred()
	{
		var ui = Play.Battle(0);
		var player = Play.Get<PlayerController>();
		// After a ghost count of 100, the swap to the girl shows the bar at -1. Swapping back
		// shows 100/200 - 1 = -0.5.
		player.countGhost(100);
		Play.Tap("BGGirl");
		Play.Wait(0.1f);
		Assert.Equal(-1f, player.clipTransform.ClipRect.x);
		Play.Wait(3.5f);
		Play.Tap("BGBoy");
		Assert.Equal(-0.5f, player.clipTransform.ClipRect.x);
	}
}
