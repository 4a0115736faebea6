/*
 * Dresses the large preview robot in the market. Awake loads the "_Big" sprite sheets and puts on
 * the saved look. Item codes are one letter (H, F or E) followed by a two-digit index, so "F07"
 * selects face sprite 7. TryClothes only shows an item; AddClothes also saves it as worn;
 * PutClothes brings back the saved look and undoes a try.
 */
using UnityEngine;

public class RobotMarket : MonoBehaviour {

    public static RobotMarket Instance;

    public SpriteRenderer spHat;
    public SpriteRenderer spFace;
    public SpriteRenderer spEyes;

	public Sprite[] ArraySpHat;
	public Sprite[] ArraySpFace;
	public Sprite[] ArraySpEyes;



	void Awake () {

        Instance = this;

		ArraySpHat = Resources.LoadAll<Sprite>("SpriteSheetHat_Big");
		ArraySpFace = Resources.LoadAll<Sprite>("SpriteSheetFace_Big");
		ArraySpEyes = Resources.LoadAll<Sprite>("SpriteSheetEyes_Big");

        PutClothes();
		
	}

    public void PutClothes()
    {
        int iHat = PlayerPrefs.GetInt("RobotHat", 0);
        int iFace = PlayerPrefs.GetInt("RobotFace", 0);
        int iEyes = PlayerPrefs.GetInt("RobotEyes", 0);

        spHat.sprite = ArraySpHat[iHat];
        spFace.sprite = ArraySpFace[iFace];
        spEyes.sprite = ArraySpEyes[iEyes];
    }

    public void TryClothes(string sObjectSkin)
    {
        string letraObjeto = sObjectSkin.Substring(0, 1);
        // The code needs at least three characters, and int.Parse throws if the last two are not
        // digits. A letter other than H, F or E changes nothing.
        int numeroObjeto = int.Parse(sObjectSkin.Substring(1, 2));


        switch (letraObjeto)
        {
            case "H":
                spHat.sprite = RobotMarket.Instance.ArraySpHat[numeroObjeto];
                break;
            case "F":
                spFace.sprite = RobotMarket.Instance.ArraySpFace[numeroObjeto];
                break;
            case "E":
                spEyes.sprite = RobotMarket.Instance.ArraySpEyes[numeroObjeto];
                break;
        }


    }

    public void AddClothes(string sObjectSkin)
    {
        string letraObjeto = sObjectSkin.Substring(0, 1);
        int numeroObjeto = int.Parse(sObjectSkin.Substring(1, 2));

        switch (letraObjeto) 
        {
            case "H":
                spHat.sprite = RobotMarket.Instance.ArraySpHat[numeroObjeto];
                // This saved index is what PutClothes and RobotClothes read to dress the robot
                // later.
                PlayerPrefs.SetInt("RobotHat", numeroObjeto);
                break;
            case "F":
                spFace.sprite = RobotMarket.Instance.ArraySpFace[numeroObjeto];
                PlayerPrefs.SetInt("RobotFace", numeroObjeto);
                break;
            case "E":
                spEyes.sprite = RobotMarket.Instance.ArraySpEyes[numeroObjeto];
                PlayerPrefs.SetInt("RobotEyes", numeroObjeto);
                break;
        }

    }
}
