/*
 * Shows an equipped jewel: SetInfo stores its type and sets the gem sprite, and a click opens the
 * bag dialog in mode 1, passing idBox along with the type.
 */
using UnityEngine;

public class JewelEquiped : MonoBehaviour
{
    public GameObject bagjewel;
    public int typeJewel;
    private int Increase;
    public tk2dSprite spriteItem;
    public int idBox;

    string[] nameJewel = new string[] { "gem_0", "gem_1", "gem_2", "gem_3", "gem_4",
                                       "gem_5", "gem_6","gem_7","gem_8"
                                    };


    void OnclickJewel()
    {
        AudioController.Instance.SoundButtonAll();
        bagjewel.GetComponent<BagJewelController>().SetDialog(typeJewel, 1, idBox);
    }

    public void SetInfo(int type)
    {
        typeJewel = type;
        spriteItem.SetSprite(nameJewel[typeJewel]);
    }
}
