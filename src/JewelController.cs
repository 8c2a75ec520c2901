/*
 * Shows one crafted jewel in the bag: SetData reads its count from GameManager.JewelCraft, writes
 * "X" plus the count and sets the gem sprite, and a click opens the bag dialog in mode 0 for that
 * type.
 */
using UnityEngine;

public class JewelController : MonoBehaviour
{
    public GameObject bagjewel;
    public int typeJewel;
    private int Increase;
    public tk2dSprite spriteItem;
    public tk2dTextMesh textMeshNumberjewel;
    public int number;

    /// <summary>
    /// Indexed by typeJewel, so valid types run from 0 to 8.
    /// </summary>
    string[] nameJewel = new string[] { "gem_0", "gem_1", "gem_2", "gem_3", "gem_4",
                                       "gem_5", "gem_6","gem_7","gem_8"
                                    };

    public void SetData(int type)
    {
        typeJewel = type;
        number = GameManager.JewelCraft[type];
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
        bagjewel.GetComponent<BagJewelController>().SetDialog(typeJewel, 0, 0);
    }

}
