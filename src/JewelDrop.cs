/*
 * Sets a dropped jewel's sprite when it appears, choosing a name by typeJewel and the current
 * stage. Kinds 0 and 1 use one tier per ten stages. Kind 2 rolls from a pair that depends on the
 * stage band, and kind 3 rolls from a set fixed for each of stages 50 to 55. The chosen index is
 * stored in type.
 */
using UnityEngine;

public class JewelDrop : MonoBehaviour
{
    public int typeJewel;
    public int type;
    public tk2dSprite spriteJewel;

    private string[] namejewelUP = new string[] {"JewelUP1","JewelUP2","JewelUP3","JewelUP4","JewelUP5" };
    private string[] namejewelUPMax = new string[] { "JewelLastUP1", "JewelLastUP2", "JewelLastUP3", "JewelLastUP4", "JewelLastUP5" };
    private string[] nameJewelCaft = new string[] { "gem_0", "gem_1", "gem_2", "gem_3","gem_4","gem_5","gem_6","gem_7" };
    private string[] nameIJewel = new string[] { "IJewelRed", "IJewelBlue", "IJewelGreen", "IJewelGreen2", "IJewelPurple", "IJewelPurple2" ,"IJewelGray" ,"IJewelGray2"};
    // Start is called before the first frame update
    void Start()
    {
        switch (typeJewel)
        {
            case 0:
                // Stage 34 gives index 3; the stage must stay below 50 for the index to fit the
                // five names.
                type = GameManager.stage / 10;
                spriteJewel.SetSprite(namejewelUP[type]);
                break;
            case 1:
                type = GameManager.stage / 10;
                spriteJewel.SetSprite(namejewelUPMax[type]);
                break;
            case 2:
                // Stages below 14 give 0 or 1, stages 14 to 29 give 2 or 3, and stages 30 and up
                // give 4 or 5, since Random.Range excludes its upper bound.
                if (GameManager.stage < 14)
                {
                    type = Random.Range(0, 2);
                }
                else if (GameManager.stage < 30)
                {
                    type = Random.Range(2, 4);
                }
                else
                {
                    type = Random.Range(4, 6);
                }
                spriteJewel.SetSprite(nameJewelCaft[type]);
                break;
            case 3:
                // Only stages 50 to 55 assign type here; any other stage keeps the value already
                // held in type.
                switch (GameManager.stage)
                {
                    case 50:
                        type = Random.Range(0, 8);
                        break;
                    case 51:
                        type = Random.Range(0, 2);
                        break;
                    case 52:
                        // Stage 52 yields 2 or 4 with equal chance, while stage 53 below yields 3
                        // or 5.
                        int a = Random.Range(0, 2);
                        if (a == 0)
                        {
                            type = 2;
                        }
                        else
                        {
                            type = 4;
                        }
                        break;
                    case 53:
                        int b = Random.Range(0, 2);
                        if (b == 0)
                        {
                            type = 3;
                        }
                        else
                        {
                            type = 5;
                        }
                        break;
                    case 54:
                        type = Random.Range(6, 8);
                        break;
                    case 55:
                        type = Random.Range(0, 8);
                        break;
                }
                spriteJewel.SetSprite(nameIJewel[type]);
                break;

        }
    }

}
