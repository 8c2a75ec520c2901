/*
 * Fills a purchase-success popup once, in Start, from three inspector-set integers: BigType picks
 * the category (0 pet, 1 coins, 2 diamonds, 3 support, 4 jewel), type indexes that category's
 * parallel arrays of names, sprite names and descriptions, and indexBuy decides whether a quantity
 * label appears. Pets use the stPet group and an animation, while every other category uses stItem
 * and a static sprite. Texts are committed at the end so the tk2d meshes rebuild, and OnClickOk
 * destroys the whole popup.
 */
using UnityEngine;

public class DialogSuccessController : MonoBehaviour
{
	/// <summary>
	/// Category selector read only in Start; a value outside 0 to 4 shows the item group but leaves
	/// its sprite, name and description unchanged.
	/// </summary>
	public int BigType;
	/// <summary>
	/// Must be below the length of every array the chosen category reads, or Start throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int type;
	/// <summary>
	/// Zero or below hides the quantity label; 1 shows "x5" and any larger value shows "x4".
	/// </summary>
	public int indexBuy;
	public tk2dSpriteAnimator anim;

	public tk2dSprite spriteItem;
	public tk2dSprite spriteCoinAndGem;
	public tk2dTextMesh textMeshDes;
	public tk2dTextMesh textMeshName;
	public tk2dTextMesh textMeshQlt;
	public GameObject stPet;
	public GameObject stItem;
	/// <summary>
	/// The arrays below are parallel within each category, so one type index picks the matching
	/// name, sprite and description.
	/// </summary>
	string[] namePet = {"Angel", "Satan", "Frog", "Fox", "Pig", "Lion"}; 
	string[] nameCoin = {"Bag of coins", "Box of coins", "Chest of coins", "Mountain of coins"}; 
	string[] nameGold = {"Pile of golds", "Bag of golds", "Sack of golds", "Chest of golds"}; 
	string[] nameSupport = {"Holy Health", "Holy War", "Holy Energy", "Small Exp Potion", "Medium Exp Potion", "Large Exp Potion", "Huge Exp Potion", "Jewel Purple", "Jewel Red", "Jewel Blue"}; 
	string[] nameJewel = {"Red Gem", "Brown Gem", "Green Gem", "Blue Gem", "Cerulean Gem", "Purple Gem","Red Stone", "Brown Stone", "Green Stone", "Blue Stone", "Cerulean Stone", "Purple Stone"}; 

	string[] nameAnim = { "Pet1", "Pet2", "Pet3", "Pet4", "Pet5", "Pet6"};
	string[] desPetVN = { "Tăng 15% thủ ", "Tăng 15% máu", "Tăng 15% choáng quái vật", "Tăng 15% chí mạng", "Tăng 15% tỉ lệ đóng băng quái vật", "Tăng 15% tỉ lệ dính độc quái vật"};
	string[] desPetEN = { "Increase 15% defense", "Increase 15% health", "Increase 15% stun rate", "Increase 15% critical chance", "Increase 15% chance to freeze", "Increase 15% chance to poison"};

	string[] nameSpriteCoin = { "ui_goods_props_2-0", "ui_goods_props_2-1", "ui_goods_props_2-2", "ui_goods_props_2-3"};
	/// <summary>
	/// Amounts are shown as-is, leading space included, beside the coin or diamond icon that Start
	/// turns on.
	/// </summary>
	string[] desCoin = { " 40000", " 100000", " 630000", " 1600000"};

	string[] nameSpriteDiamon = { "diamond", "ui_goods_props_0-1", "ui_goods_props_0-2", "ui_goods_props_0-3"};
	string[] desDiamon = { " 60", " 350", " 800", " 1800"};

	string[] nameSpriteSupport = { "ui_goods_props_3-0", "ui_goods_props_3-1", "ui_goods_props_3-2", "ui_goods_props_3-3", 
		"ui_goods_props_3-4", "ui_goods_props_3-5","ui_goods_props_3-6", "gem_6", "gem_7", "gem_8"};
	string[] DesSupportVN = { "Tăng 2 lần máu tối đa trong 1 màn chơi", 
		"Tăng 2 lần sát thương của anh hùng trong 1 màn chơi ", 
		"Tăng 2 lần năng lượng tối đa trong 1 màn chơi ",
		"+5000 Kinh Nghiệm",
		"+16500 Kinh Nghiệm",
		"+40500 Kinh Nghiệm",
		"+88000 Kinh Nghiệm",
		"Tăng 0.5% hút máu và 3% né tránh",
		"Tăng 0.5% hút máu và 3% năng lượng",
		"Tăng 0.5% hút máu và 3% sát thương"};
	string[] DesSupportEN = { "Double health in a battle", " Double hero’s damage in a battle", "Double mana in a battle",
		"+5000 Exp", "+16500 Exp", "+40500 Exp", "+88000 Exp",
		"Increase 0.5% life steal and 3% dodge", " Increase 0.5% life steal and 3% mana", "Increase 0.5% life steal and 3% damage"};
	string[] nameSpriteJewel = { "JewelUP1", "JewelUP2", "JewelUP3", "JewelUP4", "JewelUP5", "JewelUP6",
		"JewelLastUP1", "JewelLastUP2", "JewelLastUP3", "JewelLastUP4", "JewelLastUP5", "JewelLastUP6"};
	string[] DesJewelVN = { "Cường hóa trang bị màu trắng", "Cường hóa trang bị màu xanh lá cây",
		"Cường hóa trang bị màu xanh da trời", "Cường hóa trang bị màu vàng",
		"Cường hóa trang bị màu tím",
		"Cường hóa trang bị màu đỏ", "Tiến hóa trang bị màu trắng", 
		"Tiến hóa trang bị màu xanh lá cây",
		"Tiến hóa trang bị màu xanh da trời", "Tiến hóa trang bị màu vàng",
		"Tiến hóa trang bị màu tím",
		"Tiến hóa trang bị màu đỏ"};
	string[] DesJewelEN = { "Upgrade white equipment", "Upgrade green equipment", "Upgrade blue equipment", "Upgrade yellow equipment",
		"Upgrade purple equipment", "Upgrade red equipment", "Evolve white equipment", "Evolve green equipment",
		"Evolve blue equipment", "Evolve yellow equipment", "Evolve purple equipment", "Evolve red equipment" };


	void Start ()
	{
		if(BigType == 0)
		{
			stPet.SetActive(true);
			stItem.SetActive(false);
			anim.Play(nameAnim[type]);
			// Any system language other than Vietnamese falls back to the English description.
			if(Application.systemLanguage == SystemLanguage.Vietnamese)
			{
				textMeshDes.text = desPetVN[type];
			}
			else
			{
				textMeshDes.text = desPetEN[type  ];
			}
			// Pets show no currency icon, so the description sits at x -1, while coins and
			// diamonds move it to -0.68 to make room for the icon.
			textMeshDes.gameObject.transform.localPosition = new Vector3(-1, 0.33f, 0);
			spriteCoinAndGem.gameObject.SetActive(false);
			textMeshName.text = namePet[type];
		}else {
			stItem.SetActive(true);
			stPet.SetActive(false);
			switch(BigType)
			{
			case 1:
				// For BigType 1 and type 2, the item sprite becomes "ui_goods_props_2-2", the icon
				// "coin", the description " 630000" and the name "Chest of coins".
				spriteItem.SetSprite(nameSpriteCoin[type]);
				spriteCoinAndGem.gameObject.SetActive(true);
				spriteCoinAndGem.SetSprite("coin");
				textMeshDes.text = desCoin[type];
				textMeshDes.gameObject.transform.localPosition = new Vector3(-0.68f, 0.33f, 0);
				textMeshName.text = nameCoin[type];
				break;
			case 2:
				spriteItem.SetSprite(nameSpriteDiamon[type]);
				spriteCoinAndGem.gameObject.SetActive(true);
				spriteCoinAndGem.SetSprite("diamond");
				textMeshDes.text = desDiamon[type];
				textMeshDes.gameObject.transform.localPosition = new Vector3(-0.68f, 0.33f, 0);
				textMeshName.text = nameGold[type];
				break;
			case 3:
				spriteItem.SetSprite(nameSpriteSupport[type]);
				spriteCoinAndGem.gameObject.SetActive(false);
				if(Application.systemLanguage == SystemLanguage.Vietnamese)
				{
					textMeshDes.text = DesSupportVN[type];
				}
				else
				{
					textMeshDes.text = DesSupportEN[type];
				}
				textMeshDes.gameObject.transform.localPosition = new Vector3(-1, 0.33f, 0);
				textMeshName.text = nameSupport[type];
				break;
			case 4:
				spriteItem.SetSprite(nameSpriteJewel[type]);
				spriteCoinAndGem.gameObject.SetActive(false);
				if(Application.systemLanguage == SystemLanguage.Vietnamese)
				{
					textMeshDes.text = DesJewelVN[type];
				}
				else
				{
					textMeshDes.text = DesJewelEN[type];
				}
				textMeshDes.gameObject.transform.localPosition = new Vector3(-1, 0.33f, 0);
				textMeshName.text = nameJewel[type];
				break;
			}
		}
		if(indexBuy > 0)
		{
			textMeshQlt.gameObject.SetActive(true);
			if(indexBuy == 1)
			{
				textMeshQlt.text = "x5";
			}else{
				textMeshQlt.text = "x4";
			}
			// The label is committed only when shown, because its text changes only in this
			// branch.
			textMeshQlt.Commit ();
		}else {
			textMeshQlt.gameObject.SetActive(false);
		}
		// Description and name are committed after whichever branch set them, so they rebuild in
		// every case.
		textMeshDes.Commit ();
		textMeshName.Commit ();
	}

	void OnClickOk()
	{
		AudioController.Instance.SoundButtonAll ();
		// Closing the popup is just destroying its GameObject, and no other state is reset here.
		Destroy (gameObject);
	}

}
