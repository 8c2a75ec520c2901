/*
 * Holds the game's shared state as static fields that any script reads and writes directly: lists
 * of scene objects, sprite-name tables, enemy and bonus tables, stats and equipment for the two
 * heroes, jewel and mission counters, settings, currency, the experience table and outcome flags.
 * Nothing is instantiated; each field exists once for the whole run and keeps its value across
 * scene loads. Code that fills a list or changes a counter must therefore reset it itself.
 * CameraFollow reads isZoom and stage from here every frame to choose its follow bounds.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain class rather than a MonoBehaviour, so it has no Unity lifecycle; its static initializers
/// run once, before first use.
/// </summary>
public class GameManager
{
	/// <summary>
	/// These lists start empty and are not reset by this class; entries stay until other code
	/// removes them, and a destroyed GameObject left in a list compares equal to null.
	/// </summary>
	public static List<GameObject> Enemy = new List<GameObject> ();
	public static List<GameObject> ListAllItem = new List<GameObject> ();
	public static List<GameObject> ListPets = new List<GameObject> ();
	public static List<GameObject> ListItemDrop = new List<GameObject> ();
	/// <summary>
	/// Each slot table holds six sprite names, tiers 1 to 6, so valid indices are 0 to 5; the TT
	/// tables hold only two, indices 0 and 1.
	/// </summary>
	public static string[] namespriteWeaponBoy = new string[] { "Sword_1", "Sword_2", "Sword_3", "Sword_4", "Sword_5", "Sword_6" };
	public static string[] namespriteHeadBoy = new string[] { "BHead_1", "BHead_2", "BHead_3", "BHead_4", "BHead_5", "BHead_6" };
	public static string[] namespriteArmorBoy = new string[] { "BArmor_1", "BArmor_2", "BArmor_3", "BArmor_4", "BArmor_5", "BArmor_6" };
	public static string[] namespriteRingBoy = new string[] { "BRing_1", "BRing_2", "BRing_3", "BRing_4", "BRing_5", "BRing_6" };
	public static string[] namespriteNecklaceBoy = new string[] { "BNecklace_1", "BNecklace_2", "BNecklace_3", "BNecklace_4", "BNecklace_5", "BNecklace_6" };
	public static string[] namespriteTTBoy = new string[] { "BTT_1", "BTT_2" };
	public static string[] namespriteWeaponGirl = new string[] { "Staff_1", "Staff_2", "Staff_3", "Staff_4", "Staff_5", "Staff_6" };
	public static string[] namespriteHeadGirl = new string[] { "GHead_1", "GHead_2", "GHead_3", "GHead_4", "GHead_5", "GHead_6" };
	public static string[] namespriteArmorGirl = new string[] { "GArmor_1", "GArmor_2", "GArmor_3", "GArmor_4", "GArmor_5", "GArmor_6" };
	public static string[] namespriteRingGirl = new string[] { "GRing_1", "GRing_2", "GRing_3", "GRing_4", "GRing_5", "GRing_6" };
	public static string[] namespriteNecklaceGirl = new string[] { "GNecklace_1", "GNecklace_2", "GNecklace_3", "GNecklace_4", "GNecklace_5", "GNecklace_6" };
	public static string[] namespriteTTGirl = new string[] { "GTT_1", "GTT_2" };
	/// <summary>
	/// Combined table of 89 names: 0-4 JewelUP, 5-9 JewelLastUP, 10-18 gem_0 to gem_8, then
	/// six-name blocks for boy slots (Sword from 19, BHead 25, BArmor 31, BRing 37, BNecklace 43)
	/// and girl slots (Staff 49, GHead 55, GArmor 61, GRing 67, GNecklace 73), then slender 79,
	/// candy 80 and the IJewel names 81-88. A boy item's index plus 30 gives the matching girl
	/// item, e.g. 19 Sword_1 and 49 Staff_1.
	/// </summary>
	public static string[] nameSpritebonus = new string[] { "JewelUP1", "JewelUP2", "JewelUP3", "JewelUP4", "JewelUP5", 
		"JewelLastUP1", "JewelLastUP2", "JewelLastUP3", "JewelLastUP4", "JewelLastUP5", 
		"gem_0", "gem_1", "gem_2", "gem_3", "gem_4", "gem_5", "gem_6", "gem_7", "gem_8",
		"Sword_1", "Sword_2", "Sword_3", "Sword_4", "Sword_5", "Sword_6",
			"BHead_1", "BHead_2", "BHead_3", "BHead_4", "BHead_5", "BHead_6",
			"BArmor_1", "BArmor_2", "BArmor_3", "BArmor_4", "BArmor_5", "BArmor_6",
			"BRing_1", "BRing_2", "BRing_3", "BRing_4", "BRing_5", "BRing_6",
			"BNecklace_1", "BNecklace_2", "BNecklace_3", "BNecklace_4", "BNecklace_5", "BNecklace_6",
			"Staff_1", "Staff_2", "Staff_3", "Staff_4", "Staff_5", "Staff_6",
			"GHead_1", "GHead_2", "GHead_3", "GHead_4", "GHead_5", "GHead_6",
			"GArmor_1", "GArmor_2", "GArmor_3", "GArmor_4", "GArmor_5", "GArmor_6",
			"GRing_1", "GRing_2", "GRing_3", "GRing_4", "GRing_5", "GRing_6",
			"GNecklace_1", "GNecklace_2", "GNecklace_3", "GNecklace_4", "GNecklace_5", "GNecklace_6",
		"slender", "candy", "IJewelRed", "IJewelBlue", "IJewelGreen", "IJewelGreen2", "IJewelPurple", "IJewelPurple2", "IJewelGray", "IJewelGray2" };
	/// <summary>
	/// 56 rows with values from 0 to 22. Rows 0-2 hold just 0; most later rows hold two consecutive
	/// ids that step up by one every three rows, e.g. rows 3-5 hold 0,1 and rows 6-8 hold 1,2. Rows
	/// 9, 19, 29, 39 and 49 add a fourth id from 18 to 22, row 50 repeats row 49, and rows 51-55
	/// pair a triple from 0-14 with 15, 16 or 17.
	/// </summary>
	public static int[][] DataInstanceEnemy = new int[][] {
		new int[]{ 0 },
		new int[]{ 0 },
		new int[]{ 0 },
		new int[]{ 0, 1 },
		new int[]{ 0, 1 },
		new int[]{ 0, 1 },
		new int[]{ 1, 2 },
		new int[]{ 1, 2 },
		new int[]{ 1, 2 },
		new int[]{ 0, 1, 2, 18 },
		new int[]{ 2, 3 },
		new int[]{ 2, 3 },
		new int[]{ 2, 3 },
		new int[]{ 3, 4 },
		new int[]{ 3, 4 },
		new int[]{ 3, 4 },
		new int[]{ 4, 5 },
		new int[]{ 4, 5 },
		new int[]{ 4, 5 },
		new int[]{ 3, 4, 5, 19 },
		new int[]{ 5, 6 },
		new int[]{ 5, 6 },
		new int[]{ 5, 6 },
		new int[]{ 6, 7 },
		new int[]{ 6, 7 },
		new int[]{ 6, 7 },
		new int[]{ 7, 8 },
		new int[]{ 7, 8 },
		new int[]{ 7, 8 },
		new int[]{ 6, 7, 8, 20 },
		new int[]{ 8, 9 },
		new int[]{ 8, 9 },
		new int[]{ 8, 9 },
		new int[]{ 9, 10 },
		new int[]{ 9, 10 },
		new int[]{ 9, 10 },
		new int[]{ 10, 11 },
		new int[]{ 10, 11 },
		new int[]{ 10, 11 },
		new int[]{ 9, 10, 11, 21 },
		new int[]{ 11, 12 },
		new int[]{ 11, 12 },
		new int[]{ 11, 12 },
		new int[]{ 12, 13 },
		new int[]{ 12, 13 },
		new int[]{ 12, 13 },
		new int[]{ 13, 14 },
		new int[]{ 13, 14 },
		new int[]{ 13, 14 },
		new int[]{ 12, 13, 14, 22 },
		new int[]{ 12, 13, 14, 22 },
		new int[]{ 0, 1, 2, 15 },
		new int[]{ 3, 4, 5, 16 },
		new int[]{ 6, 7, 8, 17 },
		new int[]{ 9, 10, 11, 17 },
		new int[]{ 12, 13, 14, 17 }
	};
	/// <summary>
	/// Also 56 rows, with every value inside 0-88, the index range of nameSpritebonus. Rows 0-49
	/// hold eight values each: two that rise by one every ten rows (0,5 up to 4,9), a pair from
	/// 10-15, and two pairs 30 apart, e.g. row 0 gives 19/49 and 31/61. Rows 50-55 range from three
	/// to nine entries and use only 79-88.
	/// </summary>
	public static int[][] DataBonusStage = new int[][] {
		new int[]{ 0, 5, 10, 11, 19, 49, 31, 61 },
		new int[]{ 0, 5, 10, 11, 31, 61, 25, 55 },
		new int[]{ 0, 5, 10, 11, 25, 55, 37, 67 },
		new int[]{ 0, 5, 10, 11, 37, 67, 43, 73 },
		new int[]{ 0, 5, 10, 11, 19, 49, 43, 73 },
		new int[]{ 0, 5, 10, 11, 19, 49, 31, 61 },
		new int[]{ 0, 5, 10, 11, 31, 61, 25, 55 },
		new int[]{ 0, 5, 10, 11, 25, 55, 37, 67 },
		new int[]{ 0, 5, 10, 11, 37, 67, 43, 73 },
		new int[]{ 0, 5, 10, 11, 19, 49, 43, 73 },
		new int[]{ 1, 6, 10, 11, 20, 50, 32, 62 },
		new int[]{ 1, 6, 10, 11, 32, 62, 26, 56 },
		new int[]{ 1, 6, 10, 11, 26, 56, 38, 68 },
		new int[]{ 1, 6, 10, 11, 38, 68, 44, 74 },
		new int[]{ 1, 6, 12, 13, 20, 50, 44, 74 },
		new int[]{ 1, 6, 12, 13, 20, 50, 32, 62 },
		new int[]{ 1, 6, 12, 13, 32, 62, 26, 56 },
		new int[]{ 1, 6, 12, 13, 26, 56, 38, 68 },
		new int[]{ 1, 6, 12, 13, 38, 68, 44, 74 },
		new int[]{ 1, 6, 12, 13, 20, 50, 44, 74 },
		new int[]{ 2, 7, 12, 13, 21, 51, 33, 63 },
		new int[]{ 2, 7, 12, 13, 33, 63, 27, 57 },
		new int[]{ 2, 7, 12, 13, 27, 57, 39, 69 },
		new int[]{ 2, 7, 12, 13, 39, 69, 45, 75 },
		new int[]{ 2, 7, 12, 13, 21, 51, 45, 75 },
		new int[]{ 2, 7, 12, 13, 21, 51, 33, 63 },
		new int[]{ 2, 7, 12, 13, 33, 63, 27, 57 },
		new int[]{ 2, 7, 12, 13, 27, 57, 39, 69 },
		new int[]{ 2, 7, 12, 13, 39, 69, 45, 75 },
		new int[]{ 2, 7, 12, 13, 21, 51, 45, 75 },
		new int[]{ 3, 8, 14, 15, 22, 52, 34, 64 },
		new int[]{ 3, 8, 14, 15, 34, 64, 28, 58 },
		new int[]{ 3, 8, 14, 15, 28, 58, 40, 70 },
		new int[]{ 3, 8, 14, 15, 40, 70, 46, 76 },
		new int[]{ 3, 8, 14, 15, 22, 52, 46, 76 },
		new int[]{ 3, 8, 14, 15, 22, 52, 34, 64 },
		new int[]{ 3, 8, 14, 15, 34, 64, 28, 58 },
		new int[]{ 3, 8, 14, 15, 28, 58, 40, 70 },
		new int[]{ 3, 8, 14, 15, 40, 70, 46, 76 },
		new int[]{ 3, 8, 14, 15, 22, 52, 46, 76 },
		new int[]{ 4, 9, 14, 15, 23, 53, 35, 65 },
		new int[]{ 4, 9, 14, 15, 35, 65, 29, 59 },
		new int[]{ 4, 9, 14, 15, 29, 59, 41, 71 },
		new int[]{ 4, 9, 14, 15, 41, 71, 47, 77 },
		new int[]{ 4, 9, 14, 15, 23, 53, 47, 77 },
		new int[]{ 4, 9, 14, 15, 23, 53, 35, 65 },
		new int[]{ 4, 9, 14, 15, 35, 65, 29, 59 },
		new int[]{ 4, 9, 14, 15, 29, 59, 41, 71 },
		new int[]{ 4, 9, 14, 15, 41, 71, 47, 77 },
		new int[]{ 4, 9, 14, 15, 23, 53, 47, 77 },
		new int[]{ 80, 81, 82, 83, 84, 85, 86 },
		new int[]{ 79, 81, 82 },
		new int[]{ 79, 83, 85 },
		new int[]{ 80, 84, 86 },
		new int[]{ 80, 87, 88 },
		new int[]{ 80, 81, 82, 83, 85, 84, 86, 87, 88 }
	};

	public static int CountList;
	public static int CountListPet;
	public static int checkItemRefresh;
	public static int Exp;
	public static int removeADs;
	public static int countEnemy;
	public static float percentRecover;

	public static int idMap;
	public static int startGame;
	public static int idItem;
	public static int BonusGift;
	public static int idShop;
	public static int TutorialNoSave;
	public static int layer;
	public static int countAds; // so lan xem video quang cao

	/*** thuộc tính ***/
	/*** ngọc boy ***/
	public static int ManaBoy;
	public static int AtkPhyBoy;
	public static int DefPhyBoy;
	public static int AtkMGBoy;
	public static int DefMGBoy;
	public static int DodgeBoy;
	/// <summary>
	/// Crit and lifesteal are floats, unlike the integer stats above, so fractional values are
	/// kept.
	/// </summary>
	public static float CritBoy;
	public static float BonusLifestealBoy;
	/*** ngọc girl ***/
	public static int ManaGirl;
	public static int AtkPhyGirl;
	public static int DefPhyGirl;
	public static int AtkMGGirl;
	public static int DefMGGirl;
	public static int DodgeGirl;
	public static float CritGirl;
	public static float BonusLifestealGirl;

	/// <summary>
	/// Seven slots per hero, all starting at -1, which is never a valid array index; the wear,
	/// indexItem and IndexPostInList arrays all share this seven-slot length.
	/// </summary>
	public static int[] wearBoy = new int[] { -1, -1, -1, -1, -1, -1, -1 };
	public static int[] wearGirl = new int[] { -1, -1, -1, -1, -1, -1, -1 };
	public static int[] indexItemBoy = new int[] { -1, -1, -1, -1, -1, -1, -1 };
	public static int[] indexItemGirl = new int[] { -1, -1, -1, -1, -1, -1, -1 };
	public static int[] IndexPostInListBoy = new int[] { -1, -1, -1, -1, -1, -1, -1 };
	public static int[] IndexPostInListGirl = new int[] { -1, -1, -1, -1, -1, -1, -1 };

	/*** Skill UP ***/
	public static int[] levelSkillBoy = new int[6];
	/// <summary>
	/// The six skill entries per hero match the six-entry lengths of numberJewelUPMax,
	/// numberJewelUP and the expLevelSkill arrays.
	/// </summary>
	public static int[] levelSkillGirl = new int[6];
	public static int[] numberJewelUPMax = new int[6];
	/// <summary>
	/// Sixteen entries, the same length as IJewelBoy and IJewelGirl.
	/// </summary>
	public static int[] numberJewelIncrease = new int[16];
	public static int Tutorial = 0;
	public static int rate = 0;

	/*** Số lượng jewelUP, IJewel cập nhật khi ấn mua hoặc đổi jewel ***/
	public static int[] numberJewelUP = new int[] { 2, 0, 0, 0, 0, 0 };
	/// <summary>
	/// All counts start at zero; among the jewel arrays only numberJewelUP begins non-zero, with 2
	/// in its first entry.
	/// </summary>
	public static int[] IJewelBoy = new int[16];
	public static int[] IJewelGirl = new int[16];
	// jewel dùng để chế thuộc tính trong shop
	public static int[] JewelCraft = new int[9];
	/*** goUI bonus ***/
	public static int[] expLevelSkillBoy = new int[6];
	public static int[] expLevelSkillGirl = new int[6];
	/// <summary>
	/// Receive and progress arrays come in equal-length pairs, 33 regular and 35 daily, so an index
	/// valid in one array is valid in its partner.
	/// </summary>
	public static int[] receiveMision = new int[33];
	public static int[] progressMision = new int[33];
	public static int[] receiveMisionDaily = new int[35];
	public static int[] progressMisionDaily = new int[35];

	public static bool isClotheTTBoy = true;
	public static bool isClotheTTGirl = true;
	public static bool isVIP = true;
	/// <summary>
	/// Five endless floors, each starting at 1 rather than 0.
	/// </summary>
	public static int[] floorEndless = new int[] { 1, 1, 1, 1, 1 };
	public static int _dayYear = 0;

	/*** hệ thống ***/
	public static int key_stage = 0;
	public static int key_sound = 1;
	public static int key_music = 1;
	/// <summary>
	/// Starting currency and potion stock; these initializers run only once per run, so any later
	/// value comes from code that assigns it.
	/// </summary>
	public static int totalCoin = 20000;
	public static int totalDiamon = 100100100;
	public static int totalbottleMana = 1000;
	public static int totalbottleHealth = 1000;
	public static int numberCandy = 0;
	public static int numberSlender = 0;
	public static int lvBoy = 1;
	public static int lvGirl = 1;
	/// <summary>
	/// CameraFollow reads stage and isZoom every frame and splits stages at 9, 20 and 30 for its
	/// bounds, so changing either one moves the camera on the next Update.
	/// </summary>
	public static int stage = 1;
	public static int[] itemSupport = new int[3];
	public static bool isZoom = true;


	/// <summary>
	/// Hit points are floats that start at 10000 for each hero.
	/// </summary>
	public static float HpBoy = 10000f;
	public static float HpGirl = 10000f;

	// thuộc tính hơi lạ: giá trị là exp để fải tăng lên lv tiếp theo
	public static int[] maxExp = new int[] { 
		250, 560, 1000, 1760, 2960, 4300, 6200, 8760, 10960, 12800, 15280, 18600, 22160, 26560, 32600, 46280, 56600, 70560, 80160, 104400,
		113250, 191726, 247128, 313307, 316089, 373902, 442817, 505366, 571054, 588103, 676026, 686065, 726996, 744031, 858929, 862856,
		886095, 908219, 956026, 976970, 1097456, 1125637, 1203562, 1326969, 1427981, 1436724, 1596215, 1676549, 1800000, 1900000, 2000000, 2100000,
		2200000, 2300000, 2400000, 2500000, 2600000, 2700000, 2800000, 3000000, 3200000, 3400000, 3600000, 3800000, 4000000, 4400000, 4800000, 5200000,
		5600000, 6000000, 7000000, 8000000, 9000000, 10000000, 10100000, 10200000, 10300000, 10400000, 10500000, 10600000, 10700000, 10800000, 10900000, 11000000,
		12000000, 13000000, 14000000, 15000000, 16000000, 17000000, 18000000, 19000000, 20000000, 21000000, 22000000, 23000000, 24000000, 25000000,25000000,25000000,
	};

	// Cac co game
	public static bool isWin;
	/// <summary>
	/// Outcome flags default to false.
	/// </summary>
	public static bool isLose;
	public static bool isNextOK;
	public static bool isMSGamePlay; // cờ cho phép hiện is cho người dùng
}
