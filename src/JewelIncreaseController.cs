/*
 * Shows one jewel whose count comes from GameManager.numberJewelIncrease: SetData writes "X" plus
 * the count and sets the sprite, and a click opens the bag dialog in mode 2 for that type.
 */
using UnityEngine;

public class JewelIncreaseController : MonoBehaviour
{
    public GameObject bagjewel;
    public int typeJewel;
    public tk2dSprite spriteItem;
    public tk2dTextMesh textMeshNumberjewel;
    public int number;
    /// <summary>
    /// Sixteen entries where 8 to 15 repeat 0 to 7, so types t and t+8 show the same sprite;
    /// typeJewel must be below 16.
    /// </summary>
    string[] nameJewel = new string[]{"IJewelRed", "IJewelBlue", "IJewelGreen","IJewelGreen2",
                                         "IJewelPurple","IJewelPurple2","IJewelGray", "IJewelGray2",
                                         "IJewelRed", "IJewelBlue", "IJewelGreen","IJewelGreen2",
                                         "IJewelPurple","IJewelPurple2","IJewelGray", "IJewelGray2"};

    public void SetData(int type)
    {
        typeJewel = type;
        number = GameManager.numberJewelIncrease[type];
        textMeshNumberjewel.text = "X" + number.ToString();
        textMeshNumberjewel.Commit();
        SetImage();
    }

    void SetImage()
    {
        spriteItem.SetSprite(nameJewel[typeJewel]);
    }
    
    void OnclickJewel()
    {
        AudioController.Instance.SoundButtonAll();
        bagjewel.GetComponent<BagJewelController>().SetDialog(typeJewel, 2, 0);
    }
}
