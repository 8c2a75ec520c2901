/*
 * Builds a custom Spine skin for a boy or girl skeleton and applies it, taking each clothing
 * attachment either from an equipped item's skin or from the fallback skin at index 1. Start
 * caches the SkeletonAnimation and picks the boy or girl routine from type. Each routine clears
 * the shared listAttachment, appends fourteen clothing attachments and then five fixed attachments
 * from skin 1, and copies all nineteen into the reused newSkin under the names in slot. The list
 * position of each attachment must match the order of the lookups, so the lookups, the Get/Set
 * default helpers and the AddAttachment calls have to stay in step. Equipment choices come from
 * static GameManager arrays read at the moment of each call.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

/// <summary>
/// Every public method here uses skeletonAnim, which is only assigned in Start, so they need Start
/// to have run first.
/// </summary>
public class EquipmentController : MonoBehaviour {
    [SpineSlot]
    public string[] slot;
    /// <summary>
    /// Zero selects the boy slot layout in Start; any other value selects the girl layout.
    /// </summary>
    public int type;

    SkeletonAnimation skeletonAnim;

    /// <summary>
    /// Scratch buffer shared by all methods: cleared at the start of each public routine and filled
    /// in a fixed order, so entry i is whatever the i-th FindAttachmentsForSlot call appended.
    /// </summary>
    List<Attachment> listAttachment = new List<Attachment>();

    /// <summary>
    /// One skin instance is kept and written into on every call, so entries from earlier calls stay
    /// in it; the same nineteen name and slot keys are written each time.
    /// </summary>
    Skin newSkin = new Skin("newSkill");

    /// <summary>
    /// Maps a boy wear value to a skin index; for example wearBoy[0] = 2 gives skinB[2] = 8, so
    /// Skins.Items[8] is searched. Wear values must be 0 to 5.
    /// </summary>
    int[] skinB = { 5, 7, 8, 9, 10, 11 };
    /// <summary>
    /// Maps wearBoy[5] to the skin used for every clothing slot at once: 0 gives skin 2 and 1 gives
    /// skin 6.
    /// </summary>
    int[] skinTTB = { 2, 6 };

    /// <summary>
    /// Girl version of skinB: wear value 0 to 5 maps to skins 4, 6, 7, 8, 9 or 10.
    /// </summary>
    int[] skinG = { 4, 6, 7, 8, 9, 10 };
    /// <summary>
    /// Girl version of skinTTB: wearGirl[5] of 0 or 1 maps to skin 2 or 5.
    /// </summary>
    int[] skinTTG = { 2, 5 };

    void Start()
    {
        // Must be set before any clothing routine runs, because each of them dereferences
        // skeletonAnim.
        skeletonAnim = GetComponent<SkeletonAnimation>();
        // The girl routine reads slot indices that are different from the boy routine's, so type
        // has to match the rig on this object.
        if (type == 0)
        {
            ChangeClothesBoy();
        }
        else
        {
            ChangeClothesGirl();
        }
    }

    /// <summary>
    /// Fills list positions 0 to 13 with clothing (either per item or all from one outfit skin),
    /// then positions 14 to 18 with fixed attachments from skin 1, and then applies the skin.
    /// </summary>
    public void ChangeClothesBoy()
    {
        // Clearing here keeps list positions aligned with this call's lookups; without it,
        // attachments from a previous call would shift every index.
        listAttachment.Clear();
        // Uses per-item clothing unless the full-outfit flag is set and wearBoy[5] holds a choice;
        // when the flag is false, the || short-circuits and wearBoy[5] is not read.
        if (!GameManager.isClotheTTBoy || GameManager.wearBoy[5] == -1)
        {
            // The check reads indexItemBoy, but the skin is picked through wearBoy, so wearBoy[0]
            // must be 0 to 5 whenever indexItemBoy[0] is not -1.
            if (GameManager.indexItemBoy[0] != -1)
            {
                // FindAttachmentsForSlot appends to the list, so this lookup must add exactly one
                // attachment for slot 19; if it adds none or several, every later position is off.
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[0]]].FindAttachmentsForSlot(19, listAttachment);
            }
            else
            {
                // Skin 1 is the fallback source whenever an item slot is empty (-1).
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(19, listAttachment);
            }
            if (GameManager.indexItemBoy[1] != -1)
            {
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[1]]].FindAttachmentsForSlot(15, listAttachment);
            }
            else
            {
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(15, listAttachment);
            }
            if (GameManager.indexItemBoy[2] != -1)
            {
                // The item in position 2 covers twelve slots, all taken from the same skin so the
                // pieces match; their order here sets list positions 2 to 13.
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(22, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(21, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(5, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(4, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(13, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(14, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(12, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(8, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(9, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(6, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(7, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinB[GameManager.wearBoy[2]]].FindAttachmentsForSlot(20, listAttachment);
            }
            else
            {
                // The fallback must look up the same twelve slots in the same order as the
                // equipped branch, because the AddAttachment calls below assume that layout.
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(22, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(21, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(5, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(4, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(13, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(14, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(12, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(8, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(9, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(6, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(7, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(20, listAttachment);
            }
        }
        else
        {
            // Full-outfit path: all fourteen clothing slots come from one skin, in the same slot
            // order as the per-item path (19, 15, then the twelve), so later indices still line
            // up.
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(19, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(15, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(22, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(21, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(5, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(4, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(13, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(14, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(12, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(8, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(9, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(6, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(7, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTB[GameManager.wearBoy[5]]].FindAttachmentsForSlot(20, listAttachment);
        }
        // Must run after the fourteen clothing lookups so its five attachments land at positions
        // 14 to 18, which SetDefaultSkinBoy reads.
        GetDefaultSkinBoy();
        // Each entry pairs a slot index with the name at the same position in slot and the
        // attachment found for that slot; for example position 2 is slot 22 with slot[2].
        newSkin.AddAttachment(19, slot[0], listAttachment[0]);
        newSkin.AddAttachment(15, slot[1], listAttachment[1]);
        newSkin.AddAttachment(22, slot[2], listAttachment[2]);
        newSkin.AddAttachment(21, slot[3], listAttachment[3]);
        newSkin.AddAttachment(5, slot[4], listAttachment[4]);
        newSkin.AddAttachment(4, slot[5], listAttachment[5]);
        newSkin.AddAttachment(13, slot[6], listAttachment[6]);
        newSkin.AddAttachment(14, slot[7], listAttachment[7]);
        newSkin.AddAttachment(12, slot[8], listAttachment[8]);
        newSkin.AddAttachment(8, slot[9], listAttachment[9]);
        newSkin.AddAttachment(9, slot[10], listAttachment[10]);
        newSkin.AddAttachment(6, slot[11], listAttachment[11]);
        newSkin.AddAttachment(7, slot[12], listAttachment[12]);
        newSkin.AddAttachment(20, slot[13], listAttachment[13]);
        // Called only after GetDefaultSkinBoy has filled positions 14 to 18; calling it earlier
        // would go past the end of the list.
        SetDefaultSkinBoy();
        // The same Skin object is set again each time, so the skeleton shows the entries just
        // written into it.
        skeletonAnim.skeleton.SetSkin(newSkin);
        // Resets bones and slots to the setup pose, so slot attachments are resolved again with
        // newSkin active.
        skeletonAnim.skeleton.SetToSetupPose();
    }

    /// <summary>
    /// Appends the five boy attachments that never change with equipment (slots 16, 17, 18, 30 and
    /// 10 of skin 1), in the order SetDefaultSkinBoy expects.
    /// </summary>
    void GetDefaultSkinBoy()
    {
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(16, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(17, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(18, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(30, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(10, listAttachment);
    }

    /// <summary>
    /// Reads list positions 14 to 18, which hold the attachments GetDefaultSkinBoy appended, in the
    /// same slot order.
    /// </summary>
    void SetDefaultSkinBoy()
    {
        newSkin.AddAttachment(16, slot[14], listAttachment[14]);
        newSkin.AddAttachment(17, slot[15], listAttachment[15]);
        newSkin.AddAttachment(18, slot[16], listAttachment[16]);
        newSkin.AddAttachment(30, slot[17], listAttachment[17]);
        newSkin.AddAttachment(10, slot[18], listAttachment[18]);
    }

    /// <summary>
    /// Same flow as ChangeClothesBoy, but using the girl slot indices, GameManager's girl arrays,
    /// and skinG and skinTTG.
    /// </summary>
    public void ChangeClothesGirl()
    {
        listAttachment.Clear();
        // Full-outfit path only when isClotheTTGirl is set and wearGirl[5] is not -1; otherwise
        // each item position is resolved separately.
        if (!GameManager.isClotheTTGirl || GameManager.wearGirl[5] == -1)
        {
            if (GameManager.indexItemGirl[0] != -1)
            {
                // As on the boy side, the check uses indexItemGirl while the skin comes from
                // skinG[wearGirl[0]], so wearGirl[0] must be 0 to 5 here.
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[0]]].FindAttachmentsForSlot(21, listAttachment);
            }
            else
            {
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(21, listAttachment);
            }
            if (GameManager.indexItemGirl[1] != -1)
            {
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[1]]].FindAttachmentsForSlot(11, listAttachment);
            }
            else
            {
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(11, listAttachment);
            }
            // Item position 2 supplies twelve girl slots from one skin, which become list
            // positions 2 to 13.
            if (GameManager.indexItemGirl[2] != -1)
            {
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(24, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(23, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(1, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(0, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(9, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(10, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(8, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(5, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(4, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(3, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(2, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[skinG[GameManager.wearGirl[2]]].FindAttachmentsForSlot(22, listAttachment);
            }
            else
            {
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(24, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(23, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(1, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(0, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(9, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(10, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(8, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(5, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(4, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(3, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(2, listAttachment);
                skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(22, listAttachment);
            }
        }
        else
        {
            // Every clothing slot comes from the outfit skin, in the order 21, 11, then the
            // twelve, matching the per-item layout.
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(21, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(11, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(24, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(23, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(1, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(0, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(9, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(10, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(8, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(5, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(4, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(3, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(2, listAttachment);
            skeletonAnim.skeleton.Data.Skins.Items[skinTTG[GameManager.wearGirl[5]]].FindAttachmentsForSlot(22, listAttachment);
        }
        // Appends the five fixed girl attachments at positions 14 to 18 before SetDefaultSkinGirl
        // reads them.
        GetDefaultSkinGirl();

        // Slot indices here must follow the same order as the lookups above, because
        // listAttachment[i] came from the i-th lookup.
        newSkin.AddAttachment(21, slot[0], listAttachment[0]);
        newSkin.AddAttachment(11, slot[1], listAttachment[1]);
        newSkin.AddAttachment(24, slot[2], listAttachment[2]);
        newSkin.AddAttachment(23, slot[3], listAttachment[3]);
        newSkin.AddAttachment(1, slot[4], listAttachment[4]);
        newSkin.AddAttachment(0, slot[5], listAttachment[5]);
        newSkin.AddAttachment(9, slot[6], listAttachment[6]);
        newSkin.AddAttachment(10, slot[7], listAttachment[7]);
        newSkin.AddAttachment(8, slot[8], listAttachment[8]);
        newSkin.AddAttachment(5, slot[9], listAttachment[9]);
        newSkin.AddAttachment(4, slot[10], listAttachment[10]);
        newSkin.AddAttachment(3, slot[11], listAttachment[11]);
        newSkin.AddAttachment(2, slot[12], listAttachment[12]);
        newSkin.AddAttachment(22, slot[13], listAttachment[13]);
        // Must follow GetDefaultSkinGirl, since it reads positions 14 to 18.
        SetDefaultSkinGirl();
        skeletonAnim.skeleton.SetSkin(newSkin);
        skeletonAnim.skeleton.SetToSetupPose();
    }

    /// <summary>
    /// Writes slots 12, 13, 14, 25 and 6 into newSkin from list positions 14 to 18, in
    /// GetDefaultSkinGirl's order.
    /// </summary>
    void SetDefaultSkinGirl()
    {
        newSkin.AddAttachment(12, slot[14], listAttachment[14]);
        newSkin.AddAttachment(13, slot[15], listAttachment[15]);
        newSkin.AddAttachment(14, slot[16], listAttachment[16]);
        newSkin.AddAttachment(25, slot[17], listAttachment[17]);
        newSkin.AddAttachment(6, slot[18], listAttachment[18]);
    }

    /// <summary>
    /// Appends the girl attachments taken from skin 1 no matter what is equipped.
    /// </summary>
    void GetDefaultSkinGirl()
    {
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(12, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(13, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(14, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(25, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[1].FindAttachmentsForSlot(6, listAttachment);
    }

    /// <summary>
    /// Ignores GameManager and takes all fourteen girl clothing attachments from skin 3, then adds
    /// the same fixed defaults and applies the skin.
    /// </summary>
    public void ChangeLastClothesGirl()
    {
        listAttachment.Clear();

        // Slot order matches ChangeClothesGirl, so the shared AddAttachment layout below still
        // pairs each attachment with the right slot.
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(21, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(11, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(24, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(23, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(1, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(0, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(9, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(10, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(8, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(5, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(4, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(3, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(2, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(22, listAttachment);

        // Positions 14 to 18 are filled here, after the fourteen skin-3 lookups.
        GetDefaultSkinGirl();

        // Because newSkin is shared, these writes use the same keys as ChangeClothesGirl, and the
        // skin then holds the skin-3 attachments for them.
        newSkin.AddAttachment(21, slot[0], listAttachment[0]);
        newSkin.AddAttachment(11, slot[1], listAttachment[1]);
        newSkin.AddAttachment(24, slot[2], listAttachment[2]);
        newSkin.AddAttachment(23, slot[3], listAttachment[3]);
        newSkin.AddAttachment(1, slot[4], listAttachment[4]);
        newSkin.AddAttachment(0, slot[5], listAttachment[5]);
        newSkin.AddAttachment(9, slot[6], listAttachment[6]);
        newSkin.AddAttachment(10, slot[7], listAttachment[7]);
        newSkin.AddAttachment(8, slot[8], listAttachment[8]);
        newSkin.AddAttachment(5, slot[9], listAttachment[9]);
        newSkin.AddAttachment(4, slot[10], listAttachment[10]);
        newSkin.AddAttachment(3, slot[11], listAttachment[11]);
        newSkin.AddAttachment(2, slot[12], listAttachment[12]);
        newSkin.AddAttachment(22, slot[13], listAttachment[13]);
        SetDefaultSkinGirl();
        skeletonAnim.skeleton.SetSkin(newSkin);
        skeletonAnim.skeleton.SetToSetupPose();
    }

    /// <summary>
    /// Boy version of ChangeLastClothesGirl: every clothing slot comes from skin 3, no matter what
    /// GameManager holds.
    /// </summary>
    public void ChangeLastClothesBoy()
    {
        listAttachment.Clear();

        // Uses the boy slot order (19, 15, then the twelve), so it lines up with the AddAttachment
        // calls shared with ChangeClothesBoy.
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(19, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(15, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(22, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(21, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(5, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(4, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(13, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(14, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(12, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(8, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(9, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(6, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(7, listAttachment);
        skeletonAnim.skeleton.Data.Skins.Items[3].FindAttachmentsForSlot(20, listAttachment);

        // Adds the five fixed boy attachments at positions 14 to 18.
        GetDefaultSkinBoy();

        newSkin.AddAttachment(19, slot[0], listAttachment[0]);
        newSkin.AddAttachment(15, slot[1], listAttachment[1]);
        newSkin.AddAttachment(22, slot[2], listAttachment[2]);
        newSkin.AddAttachment(21, slot[3], listAttachment[3]);
        newSkin.AddAttachment(5, slot[4], listAttachment[4]);
        newSkin.AddAttachment(4, slot[5], listAttachment[5]);
        newSkin.AddAttachment(13, slot[6], listAttachment[6]);
        newSkin.AddAttachment(14, slot[7], listAttachment[7]);
        newSkin.AddAttachment(12, slot[8], listAttachment[8]);
        newSkin.AddAttachment(8, slot[9], listAttachment[9]);
        newSkin.AddAttachment(9, slot[10], listAttachment[10]);
        newSkin.AddAttachment(6, slot[11], listAttachment[11]);
        newSkin.AddAttachment(7, slot[12], listAttachment[12]);
        newSkin.AddAttachment(20, slot[13], listAttachment[13]);
        SetDefaultSkinBoy();
        // Applied the same way as the other routines: set the reused skin, then reset to the setup
        // pose so the new attachments show.
        skeletonAnim.skeleton.SetSkin(newSkin);
        skeletonAnim.skeleton.SetToSetupPose();
    }
}
