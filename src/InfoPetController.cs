/*
 * Drives one pet icon in the bag: SetData loads the pet record by id and plays its base or
 * upgraded animation. Tapping the icon fills and opens the dialog tagged InfoPet with this pet.
 */
using UnityEngine;

public class InfoPetController : MonoBehaviour {
	public int PetID;
	public int levelID;
	public int typePet;
	public int PosInList;
	string[] namePet = { "Pet1", "Pet2", "Pet3","Pet4" ,"Pet5" ,"Pet6"};
	string[] namePetUP = { "Pet1UP", "Pet2UP", "Pet3UP","Pet4UP","Pet5UP","Pet6UP" };
	GameObject InfoPet;
	public tk2dSpriteAnimator animPet;
	InfoPet Pets;
	// Use this for initialization
	
	void Start () {
		// Looked up once at start, so an object tagged InfoPet must already exist in the scene.
		InfoPet = GameObject.FindGameObjectWithTag ("InfoPet");
	}
	
	public void OnclickMyseft()
    {
        AudioController.Instance.SoundButtonAll();
        // Set before GetInfo, because GetInfo draws the equip and sell buttons from typeClick.
        InfoPet.GetComponent<DialogPetController>().typeClick = 0;
		InfoPet.transform.localPosition =new Vector3(0f,0f,-2f);
		InfoPet.GetComponent<DialogPetController> ().GetInfo (PetID);
		InfoPet.GetComponent<DialogPetController> ().IconItem = gameObject;
        InfoPet.GetComponent<DialogPetController>().numberinList = PosInList;
	}
	public void SetData(int id)
	{
        Pets = DataController.GetPetsByID(id);
        PetID = Pets.petID;
        levelID = Pets.levelID;
        typePet = Pets.typePet;
        PosInList = Pets.posList;
		SetImage ();
	}
	public void SetImage()
	{

        if (levelID == 0)
        {
            animPet.Play (namePet [typePet]);
		} else {
            animPet.Play (namePetUP [typePet]);
        }

	}
    /// <summary>
    /// Re-reads only the level from the stored record; the dialog calls this after an upgrade.
    /// </summary>
    public void SetAgain()
    {
        levelID = Pets.levelID;
        SetImage();
    }
}
