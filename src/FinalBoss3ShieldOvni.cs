/*
 * Shielded flying enemy that knocks back whatever hits it and briefly swells. Contacts tagged
 * Player, RobotFriend, Meteorito or MeteoritoFollow get a fixed-strength push through Impulso and
 * start the ProtecionShield pulse. A Player contact also sets Robot.delay for 0.3 seconds, and a
 * MeteoritoFollow is told to stop following. bTouchingShield stays set for the whole pulse, so
 * Impulso skips further pushes until the pulse ends.
 */
using UnityEngine;
using System.Collections;

public class FinalBoss3ShieldOvni : MonoBehaviour {

    public GameObject goBoss;
    public float fEscalaFinal;
    bool bTouchingShield;

    private float fDistancia,fFactor;
    public float fFuerza;

    Rigidbody2D rbFisica;

    bool ChangeLayer;

    void Start()
    {
        bTouchingShield = false;
        rbFisica = GetComponent<Rigidbody2D>();

        ChangeLayer = true;


    }

	void OnCollisionEnter2D (Collision2D col) 
    {
        if (col.transform.tag== "Player")
        {
            Impulso(col.gameObject.GetComponent<Rigidbody2D>(), col.transform);
            PoderShieldRobot();
        }
        else if(col.transform.tag== "RobotFriend" || col.transform.tag== "Meteorito")
        {
            Impulso(col.gameObject.GetComponent<Rigidbody2D>(), col.transform);
            PoderShield();
        }
        else if (col.transform.tag == "MeteoritoFollow")
        {
            Impulso(col.gameObject.GetComponent<Rigidbody2D>(), col.transform);
            col.gameObject.SendMessage("DejarDeSeguir");
            PoderShield();
        }

        // This check runs on its own, outside the chain above: a Muerte contact reports
        // TocadoPinchos to the boss and plays this object's sound when SoundControl.SoundOn is
        // set.
        if (col.transform.tag == "Muerte") 
        {
            goBoss.SendMessage("TocadoPinchos");
            if (SoundControl.SoundOn )
            {
                GetComponent<AudioSource>().Play(); 
            } 
        }
	}


    void Impulso(Rigidbody2D rbCol,Transform tCol)
    {
        if (bTouchingShield==false)
        {
            fDistancia = Vector2.Distance(tCol.position, transform.position);
            // Dividing by the distance makes the push length equal fFuerza at any range. Offset
            // (3,4), distance 5 and fFuerza 10 give factor 2 and impulse (6,8), length 10. Zeroing
            // the velocity first keeps the target's old motion out of the bounce.
            fFactor = fFuerza / fDistancia;
            rbCol.velocity = Vector2.zero;

            rbCol.AddForce((tCol.position - transform.position) * fFactor, ForceMode2D.Impulse);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag=="Shield")
        {
            StartCoroutine("DelayOvniShield");
        }
    }

    void PoderShieldRobot()
    {
        StartCoroutine("ProtecionShield");
        StartCoroutine("DelayRobot");
    }

    void PoderShield()
    {
        StartCoroutine("ProtecionShield");
    }

    IEnumerator ProtecionShield()
    {
 
        bTouchingShield = true;

        GetComponent<CircleCollider2D>().enabled = false;

        float Escala=1;

        // Scale grows by 0.25 per step up to fEscalaFinal, then shrinks back to 1. With
        // fEscalaFinal 2 that is four steps each way, and the collider stays off throughout.
        while (Escala<fEscalaFinal)
        {
            Escala = Escala + 0.25f;
            transform.localScale = new Vector3(Escala, Escala, Escala);

            yield return new WaitForSeconds(0.01f);
          
        }

        Escala = fEscalaFinal;
        while (Escala > 1)
        {
            Escala = Escala - 0.25f;
            transform.localScale = new Vector3(Escala, Escala, Escala);

            yield return new WaitForSeconds(0.01f);

        }

        GetComponent<CircleCollider2D>().enabled = true;

        bTouchingShield = false;

    }

    IEnumerator DelayRobot()
    {
        

        Robot.delay = true;
        yield return new WaitForSeconds(0.3f);

        Robot.delay = false;
    }

    IEnumerator DelayOvniShield()
    {
        
        // ChangeLayer stops overlapping runs: while one 0.1 second swap to layer 28 with physics
        // on is running, new Shield contacts do nothing.
        if (ChangeLayer == true)
        {
            ChangeLayer = false;
            gameObject.layer = 28;
            rbFisica.isKinematic = false;
            yield return new WaitForSeconds(0.1f);
            rbFisica.isKinematic = true;
            gameObject.layer = 27;
            ChangeLayer = true;
        }
        
    }


}
