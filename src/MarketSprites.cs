using UnityEngine;

public class MarketSprites : MonoBehaviour {


    public static Sprite[] ArraySpHat;
    public static Sprite[] ArraySpFace;
    public static Sprite[] ArraySpEyes;

    void OnEnable()
    {
        ArraySpHat = Resources.LoadAll<Sprite>("SpriteSheetHat");
        ArraySpFace = Resources.LoadAll<Sprite>("SpriteSheetFace");
        ArraySpEyes = Resources.LoadAll<Sprite>("SpriteSheetEyes");

        //Para que siempre haya izquierda, derecha y abajo al menos. Así no salimos en negro en la pantalla de Market
        PlayerPrefs.SetInt("H00", 1);
        PlayerPrefs.SetInt("E00", 1);
        PlayerPrefs.SetInt("F00", 1);
    }


}
