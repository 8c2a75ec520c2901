/*
 * Shows a pet in use: SetInfo loads the pet record by id from DataController, copies its fields
 * and plays the clip matching its level, and a click fills the tagged InfoPet dialog with this pet
 * and moves it to (0, 0, -2).
 */
using UnityEngine;

public class PetInUse : MonoBehaviour
{

    public int PetID, levelID, typePet, PosInList;
    private GameObject InfoPet;
    InfoPet Pets;
    public tk2dSpriteAnimator animPet;
    string[] namePet = new string[] { "Pet1", "Pet2", "Pet3", "Pet4", "Pet5", "Pet6" };
    string[] namePetUP = new string[] { "Pet1UP", "Pet2UP", "Pet3UP", "Pet4UP", "Pet5UP", "Pet6UP" };

    void Start()
    {
        InfoPet = GameObject.FindGameObjectWithTag("InfoPet");
    }
    
    public void SetInfo(int id)
    {
        Pets = DataController.GetPetsByID(id);
        PetID = Pets.petID;
        levelID = Pets.levelID;
        typePet = Pets.typePet;
        PosInList = Pets.posList;
        SetAnim();
    }

    void SetAnim()
    {
        // Level 0 plays the base clip and any other level the UP clip; typePet indexes both
        // arrays, so it must be 0 to 5.
        if(levelID == 0)
        {
            animPet.Play(namePet[typePet]);
        }
        else
        {
            animPet.Play(namePetUP[typePet]);
        }
        
    }
    /// <summary>
    /// Rereads the level from the record kept by SetInfo, which must run first.
    /// </summary>
    public void SetAgain()
    {
        levelID = Pets.levelID;
        SetAnim();
    }

    public void OnclickMyseft()
    {
        InfoPet.GetComponent<DialogPetController>().typeClick = 1;
        InfoPet.transform.localPosition = new Vector3(0, 0, -2);
        InfoPet.GetComponent<DialogPetController>().GetInfo(PetID);
        InfoPet.GetComponent<DialogPetController>().IconItem = this.gameObject;
        InfoPet.GetComponent<DialogPetController>().numberinList = PosInList;

    }
}
