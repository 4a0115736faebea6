/*
 * Shifts the attached light toward red on game over or toward green on level completion. It is
 * subscribed to the GameManager events only while enabled, and the starting colour is captured in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class LightColour : MonoBehaviour {

    private Light Luz;
    Color cColor;
    Color cColorInicial;
    Color lerpedColor;
    // Use this for initialization
    void Start () {
        Luz = GetComponent<Light>();
        cColorInicial = Luz.color;
    }
    void OnEnable()
    {
        GameManager.GameOver += GoToRed;
        GameManager.GameOver += GoToRed;
        GameManager.LevelComplete += GoToGreen;
    }
    void OnDisable()
    {
        GameManager.GameOver -= GoToRed;
        GameManager.GameOver -= GoToRed;
        GameManager.LevelComplete -= GoToGreen;
    }
    void GoToRed()
    {
        cColor = new Color(1f, 0f, 0f);
        StartCoroutine(ChangeColour());
    }
    void GoToGreen()
    {
        cColor = new Color(0.3f, 0.84f, 0.25f);
        StartCoroutine(ChangeColour());
    }
    /// <summary>
    /// The lerp weight runs from 1 down to 0.01 in 0.03 steps, which is 34 steps. The light
    /// therefore goes from its initial colour to just short of cColor.
    /// </summary>
    IEnumerator ChangeColour()
    {
        for (float i = 1f; i > 0; i -= 0.03f)
        {
            Luz.color = Color.Lerp(cColor, cColorInicial, i);
            yield return new WaitForSeconds(0.01f);
        }
    }

}
