/*
 * Parses the bundled JSON text asset once on Awake, turning every entry of its weapon array into
 * an ItemController with its Info, and appends them to the static Items catalogue. The static
 * lists outlive this component and are shared by all callers. The static lookups scan their list
 * front to back and return the first match, or null. Items is searched by type, level and
 * character type. ItemBags and ItemRefresh are searched by ItemID, and PetBags by petID.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataController : MonoBehaviour
{
	public TextAsset textAssetInstance;
	/// <summary>
	/// Catalogue built from the weapon array in file order, so the lookups below return the
	/// earliest matching entry.
	/// </summary>
	public static List<ItemController> Items = new List<ItemController>();
	public static List<ItemController> ItemBags = new List<ItemController>();
	public static List<ItemController> ItemRefresh = new List<ItemController>();
	public static List<InfoPet> PetBags = new List<InfoPet>();

	/// <summary>
	/// Runs in Awake so the catalogue is filled before any Start in the same scene load can query
	/// it.
	/// </summary>
	void Awake()
	{

		GettextAssetWeapon();
	}
	void GettextAssetWeapon()
	{
		// With SimpleJSON, a numeric field missing from an entry reads as 0 and a missing name
		// reads as an empty string, so incomplete entries still produce an item.
		var obj = SimpleJSON.JSON.Parse(textAssetInstance.text);
		var weapon = obj["weapon"].AsArray;
		for (int i = 0; i < weapon.Count; i++)
		{
			var id = 0;
			var levelID = weapon[i]["levelID"].AsInt;
			var type = weapon[i]["itemType"].AsInt;
			var TypeCha = weapon[i]["TypeCha"].AsInt;
			var hp = weapon[i]["hp"].AsFloat;
			var attackphy = weapon[i]["attackphy"].AsInt;
			var armorphy = weapon[i]["armorphy"].AsInt;
			var crit = weapon[i]["crit"].AsFloat;
			var mana = weapon[i]["mana"].AsInt;
			var attackmagic = weapon[i]["attackmagic"].AsInt;
			var armormagic = weapon[i]["armormagic"].AsInt;
			var dodge = weapon[i]["dodge"].AsInt;
			var isUse = weapon[i]["isUse"].AsInt;
			var posList = weapon[i]["posList"].AsInt;
			var coinCost = weapon[i]["coinCost"].AsInt;
			var priceSell = weapon[i]["priceSell"].AsInt;
			var levelWear = weapon[i]["levelWear"].AsInt;
			var nameItem = weapon[i]["name"].Value;
			var priceBuy = weapon[i]["priceBuy"].AsInt;

			// The i-prefixed fields are read separately from the base stats and go only to
			// ItemController.Create, not into Info.
			var ihp = weapon[i]["ihp"].AsFloat;
			var iattackphy = weapon[i]["iattackphy"].AsInt;
			var iarmorphy = weapon[i]["iarmorphy"].AsInt;
			var icrit = weapon[i]["icrit"].AsFloat;
			var imana = weapon[i]["imana"].AsInt;
			var iattackmagic = weapon[i]["iattackmagic"].AsInt;
			var iarmormagic = weapon[i]["iarmormagic"].AsInt;
			var idodge = weapon[i]["idodge"].AsInt;

			var key = 1;
			Info info = Info.Create(key, hp, attackphy, armorphy, crit, mana, attackmagic, armormagic, dodge, coinCost, priceSell, levelWear, coinCost, priceBuy, nameItem, 0, -1, -1, -1, -1);
			Items.Add(ItemController.Create(id, levelID, type, TypeCha, info, isUse, posList, ihp, iattackphy, iarmorphy, icrit, imana, iattackmagic, iarmormagic, idodge));

		}
	}
	public static ItemController GetListItemByID(int id)
	{
		ItemController temps = null;
		for (int i = 0; i < ItemBags.Count; i++)
		{
			if (ItemBags[i].ItemID == id)
			{
				temps = ItemBags[i];
				break;
			}
		}
		return temps;
	}


	/// <summary>
	/// All three keys must match; isBoy is compared with typeCha. For example, type 2, levelID 3
	/// and isBoy 1 return the first item with itemType 2, levelID 3 and TypeCha 1, or null if there
	/// is none.
	/// </summary>
	public static ItemController GetInfoItemBytype(int type, int levelID, int isBoy)
	{
		ItemController temps = null;
		for (int i = 0; i < Items.Count; i++)
		{
			if (Items[i].typeOfItem == type && Items[i].levelID == levelID && Items[i].typeCha == isBoy)
			{
				temps = Items[i];
				break;
			}
		}
		return temps;
	}
	public static ItemController GetInfoItemRefreshBytype(int id)
	{
		ItemController temps = null;
		for (int i = 0; i < ItemRefresh.Count; i++)
		{
			if (ItemRefresh[i].ItemID == id)
			{
				temps = ItemRefresh[i];
				break;
			}
		}
		return temps;
	}

	public static InfoPet GetPetsByID(int id)
	{
		InfoPet temps = null;
		for (int i = 0; i < PetBags.Count; i++)
		{
			if (PetBags[i].petID == id)
			{
				temps = PetBags[i];
				break;
			}
		}
		return temps;
	}


}
