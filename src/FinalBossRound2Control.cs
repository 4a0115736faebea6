/*
 * Runs the round two boss fight as phases that advance on each Player hit. Update raises a
 * once-per-second counter while GameManager.bGame is set, and in phase 2 Acciones spits mini alien
 * attacks when the counter reaches iIntervaloAccion. Hits in phases 1 and 2 push the boss up with
 * GoToPos, break off a tooth and shake the screen. The phase 3 hit fades the boss out, brightens
 * the light and swaps the music. MiniAliensDestruidos is shared with FinalBoss2MiniOvniAI, which
 * calls LaserOff on the eighth kill.
 */
using UnityEngine;
using System.Collections;

public class FinalBossRound2Control : MonoBehaviour {

    public FinalBossLegs sLegsGiran; 

    public GameObject goRobot,goLegs,goMiniAlienAttack1,goMiniAlienAttack2,goCirculoAlien,goFase2,goFase3;

    public Light Luz;

    public AudioSource asMusic;
    public AudioClip acMenuMusic;

    int iFase,iContadorTiempo;
    float fIntervaloTiempo;
    int iIntervaloAccion;

    
    public SpriteRenderer sprSprite;
    public Sprite spMouth, spNormal;

    Rigidbody2D rbFisica;

    float fPos2,fPos3;

    Vector2 v2Speed;

    bool bTocado;

    public AddTurbo sTurbo;

    public GameObject goLaser, goLaser2;

    public Transform goTop,goBottom;

    public static int MiniAliensDestruidos;

    public Rigidbody2D gotooth1;
    public Rigidbody2D gotooth2;

    public Rigidbody2D gotooth3;

	void Start () {
        rbFisica = GetComponent<Rigidbody2D>();

        // fIntervaloTiempo is the next whole-second mark, and Update adds 1 to it per tick. A long
        // frame is therefore caught up one tick per frame rather than skipped.
        fIntervaloTiempo = Time.time + 1;
        iContadorTiempo = 0;
        iIntervaloAccion = iContadorTiempo + 3;
        iFase = 1;

        fPos2 = -10; fPos3 = 9.8f;

        v2Speed = new Vector2(0, 125);

        bTocado = false;

        MiniAliensDestruidos = 0;

    }
	
	void Update () {
	if (GameManager.bGame)
        {
            if (Time.time > fIntervaloTiempo)
            {
                fIntervaloTiempo++; iContadorTiempo++;
                Acciones();
            }
        }
	}

    void Acciones()
    {
        // The test is equality, so a tick that passes the interval unseen stops actions until
        // GoToPos sets a new interval; the start value 3 passes this way in phase 1. Example:
        // GoToPos ends at tick 11, so spits come at 13, 17 and 21. A tick with paused legs skips
        // the spit but still moves the interval on.
        if (iContadorTiempo == iIntervaloAccion && iFase!=4)
        {
            switch (iFase)
            {
                case 2:   if (FinalBossLegs.bDelayLegs==false) {Escupir();}  iIntervaloAccion = iContadorTiempo + 4;                  break;
            }
        }
    }



    void OnTriggerEnter2D(Collider2D coll)
    {
        // bTocado ignores further hits until GoToPos ends, so one touch advances only one phase.
        if (coll.tag=="Player" && bTocado==false)
        {
            switch (iFase)
            {
                case 1:
                    AudioManager.play("BossGolpe");
                    ScreenShake.Instance.Shake();
                    StartCoroutine(GoToPos(fPos2));
                    PlayArea.Refresh();
                    iFase++;
                    StartCoroutine(AbrirBoca());
                    goFase2.SetActive(true);
                    StartCoroutine(DelayPlayer(coll.attachedRigidbody));
                    sLegsGiran.enabled = false;
                    bTocado = true;

                    gotooth1.isKinematic = false;
                    // The teeth start kinematic and fall loose here with a push and a spin. The
                    // second tooth goes left (-50) and the first and third go right.
                    gotooth1.AddForce(new Vector2(50, 75));
                    gotooth1.AddTorque(100);

                    break;


                case 2:
                    iFase++;
                    AudioManager.play("BossGolpe");
                    ScreenShake.Instance.Shake();
                    StartCoroutine(GoToPos(fPos3));
                    PlayArea.Refresh();
                    StartCoroutine(DelayPlayer(coll.attachedRigidbody));
                    goFase3.SetActive(true);
                    StartCoroutine(AbrirBoca());
                    sTurbo.fForce = 3;
                    bTocado = true;



                    gotooth2.isKinematic = false;
                    gotooth2.AddForce(new Vector2(-50, 75));
                    gotooth2.AddTorque(100);

                    break;


                case 3:
                    AudioManager.play("BossMuere");
                    ScreenShake.Instance.Shake();
                    // bTocado is not set here; once iFase is 4, any later hit falls into the empty
                    // case.
                    iFase++;
                    goTop.position = new Vector3(0, 16f, 0);
                    PlayArea.Refresh();
                    StartCoroutine(AbrirBoca());
                    StartCoroutine(Muerte());
                    StartCoroutine(EncenderLuz());
                    StartCoroutine(ChangeMusic());
                    StartCoroutine(EmpujarPlayer(5,true));

                    gotooth3.isKinematic = false;
                    gotooth3.AddForce(new Vector2(50, 75));
                    gotooth3.AddTorque(100);

                    break;


                case 4:
                    break;


                default:
                    iFase++;
                    break;
            }
            
        }

    }


    IEnumerator GoToPos(float pos)
    {
        // Each frame moves the body up at 125 units per second until y reaches pos. The equality
        // checks below work because callers pass fPos2 or fPos3 themselves.
        while (transform.position.y < pos)
        {
            rbFisica.MovePosition(rbFisica.position + v2Speed *Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }

        rbFisica.isKinematic = true;

        if (pos==fPos2)
        {
            sLegsGiran.enabled = true;
            iIntervaloAccion = iContadorTiempo + 2;
        }
        else if (pos==fPos3)
        {
            goCirculoAlien.SetActive(true);

            iIntervaloAccion = iContadorTiempo + 5;

            transform.position = new Vector3(transform.position.x, 10.2f, transform.position.z);

        }
        // bTocado is cleared one frame after arrival, so hits during the climb are ignored.
        yield return null;

        bTocado = false;

    }

    IEnumerator DelayPlayer(Rigidbody2D rbFisica2)
    {
        rbFisica2.isKinematic = true;
        yield return new WaitForSeconds(0.5f);
        rbFisica2.isKinematic = false;
    }

    IEnumerator EmpujarPlayer(int fuerza,bool delay)
    {
        // Robot.delay stays set through the 0.8 s wait plus one frame, or for one frame when delay
        // is false. The velocities are cleared first so the downward impulse of size fuerza acts
        // alone.
        Robot.delay = true;

        goRobot.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        goRobot.GetComponent<Rigidbody2D>().angularVelocity = 0;
        goRobot.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -fuerza), ForceMode2D.Impulse);

        if (delay)
        {
            yield return new WaitForSeconds(0.8f);

        }
        yield return null;
        Robot.delay = false;
    }

    IEnumerator AbrirBoca()
    {
        sprSprite.sprite = spMouth;
        yield return new WaitForSeconds(0.2f);
        sprSprite.sprite = spNormal;
    }

    void Escupir()
    {
        ScreenShake.Instance.Shake();
        AudioManager.play("BossDisparo");
        // The sound and shake happen on every call. A new attack starts only if one of the two is
        // inactive, and the first attack is checked first.
        if (goMiniAlienAttack1.activeSelf == false)
        {
            StartCoroutine(AbrirBoca());
            goMiniAlienAttack1.SetActive(true);
        }
        else if (goMiniAlienAttack2.activeSelf == false)
        {
            StartCoroutine(AbrirBoca());
            goMiniAlienAttack2.SetActive(true);
        }
    }

    IEnumerator Muerte()
    {
        // The colliders go off first so the fading boss takes no more hits. Alpha then drops 0.01
        // per step, about 100 steps.
        GetComponent<BoxCollider2D>().enabled = false;
        goLegs.GetComponent<PolygonCollider2D>().enabled = false;

        foreach (BoxCollider2D childcoll in gameObject.GetComponentsInChildren<BoxCollider2D>())
        {
            childcoll.enabled = false;
        }

        float i = 1;
        while (i>0)
        {
            sprSprite.color = new Color(1, 1, 1, i);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(1, 1, 1, i);
            }

            yield return new WaitForSeconds(0.01f);
            i -= 0.01f;
        }

        // The collider and white colors are restored before deactivation, so the object is whole
        // if it is enabled again.
        GetComponent<BoxCollider2D>().enabled = true;

        sprSprite.color = Color.white;
        foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            child.color = Color.white;
        }

        yield return null;
        gameObject.SetActive(false);
    }

    IEnumerator EncenderLuz()
    {
        // The light rises 0.01 per step until it reaches 1.5; starting from 0 this takes 150
        // steps.
        while (Luz.intensity < 1.5f)
        {
            Luz.intensity += 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
        yield return null;
    }

    IEnumerator ChangeMusic()
    {
        // Fades the volume to 0.2 or below, then swaps in acMenuMusic at full volume. It plays
        // only when MusicControl.MusicOn is set.
        while (asMusic.volume>0.2f)
        {
            asMusic.volume -= 0.01f;
            yield return new WaitForSeconds(0.01f);
        }

        asMusic.clip = acMenuMusic;
        asMusic.volume = 1;

        if (MusicControl.MusicOn)
        {
            asMusic.Play();
        }

        yield return null;
    }

    public void LaserOff()
    {
        goLaser.SetActive(false);
        goLaser2.SetActive(false);
        // bDelayLegs also stops spitting in Acciones. It stays set until FinalBossLegs.Start or a
        // teleporter's Espera clears it.
        FinalBossLegs.bDelayLegs=true;
        StartCoroutine(GirarPiernas());
    }

    IEnumerator GirarPiernas()
    {
        float i = 0;
        // The loop exits when i reaches 180 before setting it, so the last angle set is 178
        // degrees, after 90 steps.
        while (i<180)
        {
            goLegs.transform.eulerAngles = new Vector3(0, 0, i);
            yield return new WaitForSeconds(0.01f);
            i += 2;
        }
        yield return null;
    }
}
