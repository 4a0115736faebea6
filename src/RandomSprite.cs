/*
 * Gives this sprite renderer one of three sprites, chosen at random with equal chance at start.
 */
using UnityEngine;

public class RandomSprite : MonoBehaviour {

    public Sprite sSprite1;
    public Sprite sSprite2;
    public Sprite sSprite3;

	// Use this for initialization
	void Start () {

        // The integer Random.Range leaves out its maximum, so the result is 0, 1 or 2.
        int iRandom = Random.Range(0,3);

        if (iRandom == 0)
        {
            GetComponent<SpriteRenderer>().sprite = sSprite1;
        }
        else if (iRandom == 1)
        {
            GetComponent<SpriteRenderer>().sprite = sSprite2;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = sSprite3;
        }
	}
	
}
