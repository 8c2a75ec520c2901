/*
 * Drives a mission screen in which each parallel table below is indexed by mission number, while
 * GameManager.progressMision and receiveMision hold each mission's progress and claim count.
 * Opening the screen selects mission 0, labels every mission button and sets the red dots.
 * Clicking a button changes idbtn, which SetMission and Settext use to restyle the buttons and
 * fill in the goal, progress and reward panel. Claiming adds coin and experience, grants the item,
 * pet or currency chosen by the reward code, marks the mission claimed and refreshes the screen.
 */
using UnityEngine;

public class MissionSystemController : MonoBehaviour
{

	/// <summary>
	/// Index of the selected mission; it picks the row in every mission table and the highlighted
	/// button in btnMission.
	/// </summary>
	int idbtn;
	//Get Table
	public tk2dTextMesh textMeshNameMission;
	public tk2dTextMesh texteshOrderMission;
	public tk2dTextMesh texteshprogressMission;
	public tk2dTextMesh textMeshBonusDiamond;
	public tk2dTextMesh textMeshExp;
	public tk2dTextMesh textMeshCoin;
	/// <summary>
	/// SetPointRed, SettextMission and Settext loop over textMeshNameAllMission.Length, so
	/// pointRed, received and the mission tables need at least that many entries.
	/// </summary>
	public tk2dTextMesh[] textMeshNameAllMission;
	public GameObject[] btnMission;
	public GameObject btnReceive;
	public GameObject[] received;
	public GameObject[] pointRed;
	public GameObject bonusDiamond;
	public GameObject bonusPet;
	/// <summary>
	/// Three reward-item slots, with matching icons in spriteItem and count labels in
	/// textMeshNumberbonus, driven by SetBonusMission.
	/// </summary>
	public GameObject[] BonusItem;
	public tk2dSprite[] spriteItem;
	public tk2dTextMesh[] textMeshNumberbonus;
	//VNmission
	int[] maxMission={10,20,30,40,50,60,50000,100000,500000,1000000,500,2000,8000,15000,40000,10,50,200,500,1,1,1,1,1,10,50,100,200,500,50,100,300,500};
	/// <summary>
	/// Diamond amounts for reward codes 20 to 24, looked up as numberDiamond[code - 20]; code 22
	/// shows 25, matching the 25 diamonds OnclickReceive adds for it.
	/// </summary>
	int[] numberDiamond={5,10,25,50,100};
	/// <summary>
	/// One row per mission: the first value is granted as both coin and experience, the second is a
	/// reward code that picks the item icons in Settext and the grant in OnclickReceive. Row 0
	/// {2000,0} gives 2000 coin, 2000 experience and two level-1 items of type 0.
	/// </summary>
	int[][] BonusType = {new int[]{2000,0},new int[]{4000,1},new int[]{6000,2},new int[]{8000,3},new int[]{10000,23},new int[]{15000,4},new int[]{4000,20},new int[]{6000,21},new int[]{8000,23},new int[]{10000,24},new int[]{2500,5},new int[]{4000,6},new int[]{6500,7},new int[]{8000,8},new int[]{10000,9},new int[]{3000,10},new int[]{5000,11},new int[]{7000,12},new int[]{10000,13},new int[]{4000,20},new int[]{6500,21},new int[]{9000,22},new int[]{12000,23},new int[]{15000,24},new int[]{4000,14},new int[]{6500,15},new int[]{9000,16},new int[]{12000,17},new int[]{15000,18},new int[]{1000,20},new int[]{5000,21},new int[]{8000,22},new int[]{10000,23}};
	/// <summary>
	/// Names and goal texts come in Vietnamese and English arrays, chosen by the system language
	/// and indexed like maxMission.
	/// </summary>
	string[] nameMissionVN={"Khám Phá","Sức Mạnh Mới","Kỳ Diệu","Chế Ngự","Bùng Nổ","Vô biên","Tiền vốn","Hũ tiền","Giàu Có","Triệu Phú","Chiến Công Đầu","Nhuốm Máu","Anh Hùng","Huyền Thoại","Chiến Thần","Thất Bại Đầu","Chùn Bước","Không Từ Bỏ","Bất Tử","Thứ Thách(1)","Thứ Thách(2)","Thứ Thách(3)","Thứ Thách(4)","Thứ Thách(5)","Diệt Trùm(1)","Diệt Trùm(2)","Diệt Trùm(3)","Diệt Trùm(4)","Diệt Trùm(5)","Liên kích(1)","Liên kích(2)","Liên kích(3)","Liên kích(4)"};
	string[] nameprogressVN={"Hai chiến bình đạt cấp 10.","Hai chiến binh đạt cấp 20.","Hai chiến binh đạt cấp 30.","Hai chiến binh đạt cấp 40.","Hai chiến binh đạt cấp 50.","Hai chiến binh đạt cấp 60.","Có 50000 vàng.","Có 100000 vàng.","Có 500000 vàng.","Có 1000000 vàng.","Giết 500 con quái.","Giết 2000 con quái.","Giết 8000 con quái.","Giết 15000 con quái.","Giết 40000 con quái.","Thất bại 10 lần.","Thất bại 50 lần.","Thất bại 200 lần.","Thất bại 500 lần.","Hoàn thành các màn chơi của Khu Rừng Bí Hiểm.","Hoàn thành các màn chơi của Khu Rừng Ma.","Hoàn thành các màn chơi của Núi Tuyết.","Hoàn thành các màn chơi của Núi Lửa.","Hoàn thành các màn chơi của Núi Đá","Tiêu diệt 10 Boss","Tiêu diệt 50 Boss","Tiêu diệt 100 Boss","Tiêu diệt 200 Boss","Tiêu diệt 500 Boss","Đạt 50 liên kích","Đạt 100 liên kích","Đạt 300 liên kích","Đạt 500 liên kích"};
	//ENmission
	string[] nameMissionEN={"Discover the Power","New Power","Wonderful Power","Explosive Power","Conquer Yourself","Unlimited Power","Seed Money","Piece of Money","The Rich","Mega Millionaire","First Blood","Blood-stained","Unstoppable","Become Legendary","Epic Heroes","First Failures","Mother of Success","Never Give Up","Hero Never Die","Hardship(1)","Hardship(2)","Hardship(3)","Hardship(4)","Hardship(5)","Kill Commanders(1)","Kill Commanders(2)","Kill Commanders(3)","Kill Commanders(4)","Kill Commanders(5)","Combo(1)","Combo(2)","Combo(3)","Combo(4)"};
	string[] nameprogressEN={"2 heroes reach level 10.","2 heroes reach level 20.","2 heroes reach level 30.","2 heroes reach level 40.","2 heroes reach level 50.","2 heroes reach level 60.","Have 50000 coin.","Have 100000 coin.","Have 500000 coin.","Have 1000000 coin.","Kill 500 enemies.","Kill 2000 enemies.","Kill 8000 enemies.","Kill 15000 enemies.","Kill 40000 enemies.","Fail 10 times.","Fail 50 times.","Fail 200 times.","Fail 500 times.","Complete all stage of Forest.","Complete all stage of Evil.","Complete all stage of Freeze.","Complete all stage of Volcano.","Complete all stage of Mountain","Kill 10 Bosses","Kill 50 Bosses","Kill 100 Bosses","Kill 200 Bosses","Kill 500 Bosses","Make 50 Combos","Make 100 Combos:","Make 300 Combos","Make 500 Combos"};
	
	void OnEnable(){
		// Resets to the first mission each time the screen is enabled, then fills the names, the
		// detail panel and the red dots.
		idbtn=0;SettextMission ();
		SetMission ();SetPointRed ();
	}
	void OnclickMission(tk2dUIItem uiitem){
		AudioController.Instance.SoundButtonAll ();
		
		// The IndexController on the clicked button gives the mission number.
		idbtn=uiitem.gameObject.GetComponent<IndexController> ().index;
		SetMission ();
		
	}
	/// <summary>
	/// A red dot shows only when progress has reached the goal and the reward is unclaimed
	/// (receiveMision still 0); every other case hides it.
	/// </summary>
	void SetPointRed(){
		for (int i=0;i<textMeshNameAllMission.Length;i++) {
			if(GameManager.progressMision[i] >= maxMission[i]){
				if(GameManager.receiveMision[i] ==0){
					pointRed[i].SetActive(true);
				}
				else{
					pointRed[i].SetActive(false);
				}
			}
			else{
				pointRed[i].SetActive(false);
			}
				

		}
	}
	/// <summary>
	/// The selected button's collider is disabled so it cannot be clicked again, and it gets the
	/// selected sprite; every other button is re-enabled with the unselected sprite. Ends by
	/// refreshing the detail panel through Settext.
	/// </summary>
	void SetMission(){
		for(int i=0;i<btnMission.Length;i++){
			if(i==idbtn){
				btnMission[i].GetComponent<BoxCollider>().enabled=false;
				btnMission[i].GetComponent<tk2dSprite> ().SetSprite ("ui_taskScene_btUI_itemTitle");
			}
			else{
				btnMission[i].GetComponent<BoxCollider>().enabled=true;
				btnMission[i].GetComponent<tk2dSprite> ().SetSprite ("ui_taskScene_btUI_itemTitleNoSel");
			}
		}
		Settext ();
	}
	void SettextMission(){
		for (int i=0;i<textMeshNameAllMission.Length;i++) {
			// Any system language other than Vietnamese falls back to the English names.
			if(Application.systemLanguage == SystemLanguage.Vietnamese){
				textMeshNameAllMission [i].text = nameMissionVN[i];
			}
			else{
				textMeshNameAllMission [i].text = nameMissionEN[i];
			}
			// Commit pushes the changed text to the tk2d mesh.
			textMeshNameAllMission [i].Commit ();
		}
	}
	/// <summary>
	/// Shows the first numberbonus of the three item slots, hides the rest and writes the same
	/// count on all three labels; SetBonusMission(2,20) shows slots 0 and 1 labelled "x20" and
	/// hides slot 2.
	/// </summary>
	void SetBonusMission(int numberbonus,int numbertext){
		for (int i=0; i<3;i++) {
			if(i<numberbonus){
				BonusItem[i].SetActive(true);

			}else{
				BonusItem[i].SetActive(false);
			}
			textMeshNumberbonus[i].text = "x"+numbertext.ToString();
			textMeshNumberbonus[i].Commit ();
		}
	}
	/// <summary>
	/// Fills the detail panel for idbtn: upper-case name, goal text, reward values and icons,
	/// progress, the claim button and the received markers.
	/// </summary>
	void Settext(){
		if (Application.systemLanguage == SystemLanguage.Vietnamese) {
			textMeshNameMission.text = nameMissionVN [idbtn].ToUpper ();
			texteshOrderMission.text = nameprogressVN [idbtn];
		} else {
			textMeshNameMission.text = nameMissionEN [idbtn].ToUpper ();
			texteshOrderMission.text = nameprogressEN [idbtn];
		}
		textMeshNameMission.Commit ();
		texteshOrderMission.Commit ();
		//Bonus
		textMeshExp.text = BonusType[idbtn][0].ToString();
		textMeshExp.Commit ();
		textMeshCoin.text =BonusType[idbtn][0].ToString();
		textMeshCoin.Commit ();
		// Code 4 is the pet reward.
		if (BonusType [idbtn][1] == 4) {
			bonusPet.SetActive(true);

		} else {
			bonusPet.SetActive(false);
		}
		// Codes 20 to 24 are diamond rewards, shown as a diamond count with the item slots hidden;
		// code 21 reads numberDiamond[1], which is 10.
		if (BonusType [idbtn][1] >= 20) {
			bonusDiamond.SetActive (true);
			SetBonusMission(0,0);
			textMeshBonusDiamond.text = numberDiamond[BonusType[idbtn][1]-20].ToString();
			textMeshBonusDiamond.Commit ();


		} else {
			bonusDiamond.SetActive (false);
			// Each item code sets how many slots show, their count and their icons; code 4 shows
			// no item slots, only the pet panel.
			switch(BonusType[idbtn][1])
			{
			case 0:
				SetBonusMission(2,1);
				spriteItem[0].SetSprite ("Sword_2");
				spriteItem[1].SetSprite ("Staff_2");
				break;
			case 1:
				SetBonusMission(3,1);
				spriteItem[0].SetSprite ("ui_goods_props_3-0");
				spriteItem[1].SetSprite ("ui_goods_props_3-1");
				spriteItem[2].SetSprite ("ui_goods_props_3-2");
				break;
			case 2:
				SetBonusMission(2,1);
				spriteItem[0].SetSprite ("BHead_3");
				spriteItem[1].SetSprite ("GHead_3");
				break;
			case 3:
				SetBonusMission(2,20);
				spriteItem[0].SetSprite ("slender");
				spriteItem[1].SetSprite ("candy");
				break;
			case 4:
				SetBonusMission(0,0);
				break;
			case 5:
				SetBonusMission(2,1);
				spriteItem[0].SetSprite ("ui_drugScene_0");
				spriteItem[1].SetSprite ("ui_drugScene_1");
				break;
			case 6:
				SetBonusMission(2,3);
				spriteItem[0].SetSprite ("ui_drugScene_0");
				spriteItem[1].SetSprite ("ui_drugScene_1");
				break;
			case 7:
				SetBonusMission(2,1);
				spriteItem[0].SetSprite ("ui_drugScene_2");
				spriteItem[1].SetSprite ("ui_drugScene_3");
				break;
			case 8:
				SetBonusMission(2,1);
				spriteItem[0].SetSprite ("ui_drugScene_4");
				spriteItem[1].SetSprite ("ui_drugScene_5");
				break;
			case 9:
				SetBonusMission(2,3);
				spriteItem[0].SetSprite ("ui_drugScene_4");
				spriteItem[1].SetSprite ("ui_drugScene_5");
				break;
			case 10:
				SetBonusMission(1,3);
				spriteItem[0].SetSprite ("ui_drugScene_0");
				break;
			case 11:
				SetBonusMission(1,1);
				spriteItem[0].SetSprite ("ui_drugScene_2");
				break;
			case 12:
				SetBonusMission(1,2);
				spriteItem[0].SetSprite ("ui_drugScene_4");
				break;
			case 13:
				SetBonusMission(1,3);
				spriteItem[0].SetSprite ("ui_drugScene_4");
				break;
			case 14:
				SetBonusMission(1,4);
				spriteItem[0].SetSprite ("JewelLastUP1");
				break;
			case 15:
				SetBonusMission(1,4);
				spriteItem[0].SetSprite ("JewelLastUP2");
				break;
			case 16:
				SetBonusMission(1,4);
				spriteItem[0].SetSprite ("JewelLastUP3");
				break;
			case 17:
				SetBonusMission(1,4);
				spriteItem[0].SetSprite ("JewelLastUP4");
				break;
			case 18:
				SetBonusMission(1,4);
				spriteItem[0].SetSprite ("JewelLastUP5");
				break;
			}
		}

		// Progress beyond the goal is shown as goal/goal, so 60000 coin on the 50000-coin mission
		// reads "50000/50000".
		if (GameManager.progressMision [idbtn] >= maxMission [idbtn]) {
			texteshprogressMission.text=maxMission[idbtn].ToString()+"/"+maxMission[idbtn].ToString();
			texteshprogressMission.Commit();
			// The claim button shows only for a reached, unclaimed mission.
			if(GameManager.receiveMision [idbtn] ==0){
				btnReceive.SetActive(true);
			}else{
				btnReceive.SetActive(false);
			}

			
		} else {
			texteshprogressMission.text=GameManager.progressMision [idbtn].ToString()+"/"+maxMission[idbtn].ToString();
			texteshprogressMission.Commit();
			btnReceive.SetActive(false);
		}
		// Received markers follow receiveMision for every mission, not just the selected one.
		for (int i=0;i<textMeshNameAllMission.Length;i++) {
			if(GameManager.receiveMision [i] ==0){
				received[i].SetActive(false);
			}else{
				received[i].SetActive(true);
			}
		}
	}
	/// <summary>
	/// Claims the selected mission's reward. Settext shows the button that calls this only for a
	/// reached, unclaimed mission; incrementing receiveMision marks it claimed, which hides that
	/// button and the red dot on refresh.
	/// </summary>
	void OnclickReceive(){
		AudioController.Instance.SoundButtonAll ();
		GameManager.receiveMision [idbtn]++;
		// The first column of the row is added as coin here and as experience through
		// CheckLevelBoyGirl.
		GameManager.totalCoin+=BonusType [idbtn][0];
		CheckLevelBoyGirl (BonusType [idbtn][0]);
		switch(BonusType[idbtn][1])
		{

		// Codes 0 and 2 each add two generated items, one for typeCha 0 and one for typeCha 1:
		// type 0 level 1, or type 1 level 2.
		case 0:
			AddItemToList(0,1,0);	
			AddItemToList(0,1,1);
			break;
		case 1:
			// Code 1 adds one to every support-item count.
			for(int i = 0; i < GameManager.itemSupport.Length; i++) {
				GameManager.itemSupport[i]++;
			}
			break;
			
		case 2:
			AddItemToList(1,2,0);	
			AddItemToList(1,2,1);
			break;
		case 3:
			GameManager.numberSlender+=20;
			GameManager.numberCandy+=20;
			break;
		case 4:
			AddPet(0);
			break;
		// Codes 5 to 9 add equal amounts to the mana and health bottle totals; codes 10 to 13 add
		// to health only.
		case 5:
			GameManager.totalbottleMana+=600;
			GameManager.totalbottleHealth+=600;
			break;
		case 6:
			GameManager.totalbottleMana+=1800;
			GameManager.totalbottleHealth+=1800;
			break;
		case 7:
			GameManager.totalbottleMana+=6000;
			GameManager.totalbottleHealth+=6000;
			break;
		case 8:
			GameManager.totalbottleMana+=36000;
			GameManager.totalbottleHealth+=36000;
			break;
		case 9:
			GameManager.totalbottleMana+=108000;
			GameManager.totalbottleHealth+=108000;
			break;
		case 10:
			GameManager.totalbottleHealth+=1800;
			break;
		case 11:
			GameManager.totalbottleHealth+=12000;
			break;
		case 12:
			GameManager.totalbottleHealth+=72000;
			break;
		case 13:
			GameManager.totalbottleHealth+=108000;
			break;
		// Codes 14 to 18 each add 4 to numberJewelUPMax at index code minus 14.
		case 14:
			GameManager.numberJewelUPMax[0] +=4;
			break;
		case 15:
			GameManager.numberJewelUPMax[1] +=4;
			break;
		case 16:
			GameManager.numberJewelUPMax[2] +=4;
			break;
		case 17:
			GameManager.numberJewelUPMax[3] +=4;
			break;
		case 18:
			GameManager.numberJewelUPMax[4] +=4;
			break;
		// These diamond grants match numberDiamond as shown in Settext, from 5 for code 20 to 100
		// for code 24.
		case 20:
			GameManager.totalDiamon+=5;
			break;
		case 21:
			GameManager.totalDiamon+=10;
			break;
		case 22:
			GameManager.totalDiamon+=25;
			break;
		case 23:
			GameManager.totalDiamon+=50;
			break;
		case 24:
			GameManager.totalDiamon+=100;
			break;

		}
		// Settext runs before CheckMissisonCoin; the second SetPointRed, after it, picks up coin
		// missions that the new coin total has reached.
		Settext ();
		SetPointRed ();
		CheckMissisonCoin ();
		SetPointRed ();
	}
	/// <summary>
	/// Missions 6 to 9 are the coin goals; their progress keeps the highest coin total seen and
	/// never drops when coin is spent, so progress 70000 stays 70000 after coin falls to 30000.
	/// </summary>
	void CheckMissisonCoin(){
		for(int i=6;i<10;i++)
		{
			if(GameManager.totalCoin > GameManager.progressMision[i])
			{
				GameManager.progressMision[i] = GameManager.totalCoin;
			}
		}
	}
	/// <summary>
	/// Adds experience, then levels both heroes as far as it reaches.
	/// </summary>
	void CheckLevelBoyGirl(int EXP){
		GameManager.Exp+=EXP;
		SetLevelBoyGirl ();
	}
	/// <summary>
	/// Levels up while Exp covers maxExp[lvBoy - 1], subtracting that cost, raising lvBoy and
	/// lvGirl together and recursing; with Exp 2500 and a cost of 1000, Exp drops to 1500 and the
	/// check repeats with the next level's cost. It stops at level 100 and clears Exp there, and
	/// needs lvBoy of at least 1 for the index.
	/// </summary>
	void SetLevelBoyGirl(){
		if (GameManager.Exp >= GameManager.maxExp [GameManager.lvBoy - 1] && GameManager.lvBoy<100) {
			
			GameManager.Exp -=GameManager.maxExp [GameManager.lvBoy - 1];
			GameManager.lvBoy++;
			GameManager.lvGirl++;
			if(GameManager.lvBoy==100)
			{
				GameManager.Exp=0;
			}
			SetLevelBoyGirl ();
		}
	}

	/// <summary>
	/// Catalogue entry looked up by AddItemToList.
	/// </summary>
	ItemController item;

	/// <summary>
	/// Base stats copied from item, read by ChangeItem.
	/// </summary>
	private float hp1;
	private float atkPhy1;
	private float armorPhy1;
	private float crit1;
	private float mana1;
	private float atkmagic1;
	private float armormagic1;
	private float dodge1;
	
	/// <summary>
	/// Randomised stats written by ChangeItem and passed to Info.Create.
	/// </summary>
	private float hptrust;
	private int atkPhytrust;
	private int armorPhytrust;
	private float crittrust;
	private int manatrust;
	private int atkMagictrust;
	private int armorMagictrust;
	private int dodgetrust;

	/// <summary>
	/// Builds a bag item from the catalogue entry for type, levelID and typeCha, with stats
	/// randomised by ChangeItem and other fields copied, and appends it to DataController.ItemBags
	/// with its bag position set to the count before the add.
	/// </summary>
	public void AddItemToList(int type,int levelID,int typeCha) {

		// CountList is incremented first, so the new item's id is the incremented value.
		GameManager.CountList ++;
		
		item= DataController.GetInfoItemBytype (type,levelID,typeCha);

		// An int Random.Range excludes the upper bound, so countBoxJewel is 0, 1 or 2.
		int countBoxJewel= Random.Range(0,3);


		hp1 = item.Information.hp;
		atkPhy1= item.Information.attackphy;
		armorPhy1 = item.Information.armorphy;
		crit1 = item.Information.crit;
		mana1 = item.Information.mana;
		atkmagic1 = item.Information.attackmagic;
		armormagic1 = item.Information.armormagic;
		dodge1 = item.Information.dodge;		
		
		// Must follow the hp1 to dodge1 assignments, since ChangeItem reads them.
		ChangeItem ();
		Info informationItem = Info.Create (item.Information.levelUpgrade, hptrust,atkPhytrust,
		                                    armorPhytrust,crittrust,manatrust,
		                                    atkMagictrust,armorMagictrust,dodgetrust,
		                                    item.Information.coinCost, item.Information.priceSell, item.Information.levelWear, item.Information.priceUpgrade, item.Information.priceBuy, item.Information.name,
		                                    countBoxJewel
		                                    ,item.Information.jewel1,item.Information.jewel2,item.Information.jewel3,item.Information.jewel4
		                                    );
		
		ItemController itemcon = ItemController.Create (GameManager.CountList ,levelID,type,typeCha,informationItem,0,DataController.ItemBags.Count,
		                                                item.currentHP,item.currentAtkPhy,
		                                                item.currentArmorPhy,item.currentCrit,item.currentMana,
		                                                item.currentAtkmagic, item.currentArmormagic,item.currentDodge
		                                                );
		DataController.ItemBags.Add (itemcon);
	}
	/// <summary>
	/// Each stat moves by a whole random percent from -15 to 14, truncated toward zero; hp1 200
	/// with a roll of -10 gives 200 + (int)(-20) = 180.
	/// </summary>
	void ChangeItem(){
		hptrust =	(int) (hp1 + (int)(hp1 * Random.Range (-15, 15) / 100f));
		atkPhytrust = (int) (atkPhy1 + (int)(atkPhy1 * Random.Range (-15, 15) / 100f));
		armorPhytrust=(int) (armorPhy1 +(int)( armorPhy1 * Random.Range (-15, 15) / 100f));
		crittrust = (int) (crit1 +(int)(crit1 * Random.Range (-15, 15) / 100f));
		manatrust = (int) (mana1 + (int)(mana1 * Random.Range (-15, 15) / 100f));
		atkMagictrust = (int) (atkmagic1 +(int)( atkmagic1 * Random.Range (-15, 15) / 100f));
		armorMagictrust =(int) (armormagic1 + (int)(armormagic1 * Random.Range (-15, 15) / 100f));
		dodgetrust = (int) (dodge1 +(int)( dodge1 * Random.Range (-15, 15) / 100f));
		
	}
	//Pet
	public void AddPet(int typeP) {
		// Unlike items, the pet id is the CountListPet value before it is incremented.
		InfoPet newPet = InfoPet.Create (GameManager.CountListPet , 0,typeP, 0,DataController.PetBags.Count,0,0);
		GameManager.CountListPet++;
		DataController.PetBags.Add (newPet);
	}
}
