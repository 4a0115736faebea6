/*
 * Grows a shield bubble while the player is inside its trigger and shrinks it after the player
 * leaves. While big it is solid, opaque and on layer 23. Otherwise it is a trigger at 0.3 alpha on
 * layer 10. The shrink waits for the grow to finish through bBig, so a quick exit never interrupts
 * growing.
 */
using UnityEngine;
using System.Collections;

public class ShieldBig : MonoBehaviour
{
    public float fEscalaFinal;
    private bool bBig;
    public SpriteRenderer spRender;

    private void Start()
    {
        bBig = false;
        spRender.color = new Color(1f, 1f, 1f, 0.3f);
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            StartCoroutine(ReducirShield());
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if ( col.tag == "Player")
        {
            PoderShield();
        }
    }

    private void PoderShield()
    {
        StartCoroutine(AgrandarShield());
    }

    private IEnumerator ReducirShield()
    {
        // Waits frame by frame until AgrandarShield has reached full size.
        while (!bBig)
        {
            yield return null;
        }
        AudioPickUps.play("escudo_small");
        bBig = false;
        float i = fEscalaFinal;
        // Steps of 0.5 downward. With fEscalaFinal 3 it goes 2.5, 2, 1.5, 1. With 2.75 it would
        // stop at 0.75.
        while (i > 1f)
        {
            i -= 0.5f;
            transform.localScale = new Vector3(i, i, i);
            yield return new WaitForSeconds(0.01f);
        }
        spRender.color = new Color(1f, 1f, 1f, 0.3f);
        gameObject.layer = 10;
        GetComponent<CircleCollider2D>().isTrigger = true;
    }

    private IEnumerator AgrandarShield()
    {
        AudioPickUps.play("escudo_grande");
        gameObject.layer = 23;
        GetComponent<CircleCollider2D>().isTrigger = false;
        spRender.color = new Color(1f, 1f, 1f, 1f);
        float i = 1f;
        // Steps of 0.25 upward, e.g. 1.25 to 3 in 8 steps when fEscalaFinal is 3.
        while (i < fEscalaFinal)
        {
            i += 0.25f;
            transform.localScale = new Vector3(i, i, i);
            yield return new WaitForSeconds(0.01f);
        }
        bBig = true;
    }
}
