/*
 * Mini alien that, when struck by an object tagged Meteorito, tells that meteor it was hit, turns
 * off its own collider and fades out.
 */
using UnityEngine;
using System.Collections;

public class FinalBoss2MiniOvniAI : MonoBehaviour {

    BoxCollider2D bcCollider;
    SpriteRenderer SpRend;

    public FinalBossRound2Control sBoss;

    void Start()
    {
        SpRend = GetComponent<SpriteRenderer>();
        bcCollider = GetComponent<BoxCollider2D>();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.transform.tag== "Meteorito") 
        {
            coll.gameObject.SendMessage("Tocado");

            bcCollider.enabled = false;

            StartCoroutine(Desaparecer());

        }
    }


    IEnumerator Desaparecer()
    {
        // Alpha and brightness drop by 0.02 per step, about 50 steps. Only after that is the
        // shared kill count raised, and the eighth kill turns the boss lasers off.
        float i = 1;
        while (i > 0)
        {
            SpRend.color = new Color(i,i,i,i);

            yield return new WaitForSeconds(0.01f);
            i -= 0.02f;
        }
        FinalBossRound2Control.MiniAliensDestruidos++;

        if (FinalBossRound2Control.MiniAliensDestruidos == 8)
        {
            sBoss.LaserOff();
        }

        gameObject.SetActive(false);

        yield return null;

    }

}
