/*
 * Dresses the in-game robot with the saved hat, face and eyes. The indices come from PlayerPrefs,
 * default 0, and select sprites from the MarketSprites arrays. QuitarRopa hides all three parts
 * and PonerRopa shows them again.
 */
using UnityEngine;

public class RobotClothes : MonoBehaviour {

    public static RobotClothes Instance;


	public SpriteRenderer goHat;
	public SpriteRenderer goFace;
	public SpriteRenderer goEyes;
	
	// Use this for initialization
	void Start () {
        Instance = this;

        int iHat = PlayerPrefs.GetInt("RobotHat", 0);
        int iFace = PlayerPrefs.GetInt("RobotFace", 0);
        int iEyes = PlayerPrefs.GetInt("RobotEyes", 0);

        // The MarketSprites arrays must already be loaded when this runs, and a saved index past
        // the end of an array throws.
        goHat.sprite = MarketSprites.ArraySpHat[iHat];
        goFace.sprite = MarketSprites.ArraySpFace[iFace];
        goEyes.sprite = MarketSprites.ArraySpEyes[iEyes];
	}

    public void QuitarRopa()
    {
        goHat.gameObject.SetActive(false);
        goFace.gameObject.SetActive(false);
        goEyes.gameObject.SetActive(false);
    }

    public void PonerRopa()
    {
        goHat.gameObject.SetActive(true);
        goFace.gameObject.SetActive(true);
        goEyes.gameObject.SetActive(true);
    }
}
