/*
 * Animates the chasing boss. CambiarSprite swaps between the open and closed mouth every 0.2
 * seconds and then starts itself again. FixedUpdate steps a counter i by 10 and wraps it at 360.
 */
using UnityEngine;
using System.Collections;

public class FinalBossChase : MonoBehaviour {

    public Sprite BocaAbierta;
	public Sprite BocaCerrada;
	public SpriteRenderer spRender;
    public Transform tLegs;
    public Transform MiniAlien1;
    public Transform MiniAlien2;
    public Transform MiniAlien3;
    public Transform MiniAlien4;

    int i, j;

    void Start()
    {
        StartCoroutine(CambiarSprite());
        i = 0;
    }

    IEnumerator CambiarSprite()
    {
		yield return new WaitForSeconds(0.2f);
		spRender.sprite=BocaAbierta;
		yield return new WaitForSeconds(0.2f);
		spRender.sprite=BocaCerrada;

        StartCoroutine(CambiarSprite()); 
    }

    void FixedUpdate()
    {
        i += 10;

        if (i>=360)
        {
            i = 0;
        }

        // In each 36-step cycle the legs drop 0.05 at 80 and 240 and rise 0.05 at 160 and 0, so
        // they bob with no net drift. Alien pairs 1/4 and 2/3 spin at i degrees in opposite
        // directions.
        if (i == 80 || i == 240)
        {
            tLegs.position -= new Vector3(0, 0.05f, 0);
        }
        if (i == 160 || i == 0)
        {
            tLegs.position += new Vector3(0, 0.05f, 0);
        }

        MiniAlien1.eulerAngles = new Vector3(0, 0, i);
        MiniAlien2.eulerAngles = new Vector3(0, 0, i * -1);
        MiniAlien3.eulerAngles = new Vector3(0, 0, i * -1);
        MiniAlien4.eulerAngles = new Vector3(0, 0, i);

    }
}
