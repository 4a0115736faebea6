/*
 * Runs a three-hit boss fight. Update produces a tick about once per second, and on scheduled
 * ticks Acciones either fires a mini-alien attack or, once the phase's attack cap is reached,
 * spins the legs. Player trigger contacts in phases 1 to 3 advance iFase, fling one tooth, turn on
 * extra UFO objects and knock the robot away. The third hit also starts the fade-out, the light
 * ramp and the music swap. iFase and iContadorAtaques are shared by the tick logic, the hit
 * handler and the GirarPiernas coroutine, which resets the attack count only while iFase is below
 * 4.
 */
using UnityEngine;
using System.Collections;

public class FinalBossControl : MonoBehaviour {

    /// <summary>
    /// Each hit switches one of these to non-kinematic and throws it with a spin.
    /// </summary>
    public Rigidbody2D gotooth1;
    public Rigidbody2D gotooth2;
    public Rigidbody2D gotooth3;
    public GameObject goLegs;
    public GameObject goRobot;
    public GameObject goMiniAliens;
    /// <summary>
    /// Escupir activates the first of these three that is inactive.
    /// </summary>
    public GameObject goMiniAlienAttack1;
    public GameObject goMiniAlienAttack2;
    public GameObject goMiniAlienAttack3;

    /// <summary>
    /// Whole ticks counted since Start. It is compared with iIntervaloAccion to schedule actions.
    /// </summary>
    private int iContadorTiempo;
    /// <summary>
    /// Absolute time of the next tick. It is advanced by exactly one second per tick, so after a
    /// long stall the ticks catch up one per frame rather than being skipped.
    /// </summary>
    private float fIntervaloTiempo;
    private int iIntervaloAccion;
    private bool bGirar;
    /// <summary>
    /// Fight phase: 1 to 3 while fighting, 4 once the boss is beaten.
    /// </summary>
    private int iFase;
    /// <summary>
    /// Attacks since the last full leg spin. GirarPiernas resets it to 0.
    /// </summary>
    private int iContadorAtaques;

    public SpriteRenderer sprSprite;
    public Sprite spMouth;
    public Sprite spNormal;

    public GameObject UFOBOSSGround;
    public GameObject UFOBOSSLeft;
    public GameObject UFOBOSSRight;

    public Light Luz;

    public AudioSource asMusic;
    public AudioClip acMenuMusic;
    // Use this for initialization
    void Start () {
        // The first tick comes after one second, and the first action is at tick 3, roughly three
        // seconds after Start.
        fIntervaloTiempo = Time.time + 1.0f;
        iContadorTiempo = 0;
        iIntervaloAccion = iContadorTiempo + 3;
        iFase = 1;
        iContadorAtaques = 0;
    }

    // Update is called once per frame
    void Update () {

        if (GameManager.bGame)
        {
            if (Time.time > fIntervaloTiempo)
            {
                fIntervaloTiempo++;
                iContadorTiempo++;
                Acciones();
            }
        }
    }

    void Acciones()
    {
        // Acts only on the exact scheduled tick. Once iFase is 4 the schedule stops advancing, so
        // no new attacks or spins start.
        if ((iContadorTiempo == iIntervaloAccion) && (iFase != 4))
        {
            // The phase sets the cap and spacing: 3 attacks every 3 ticks, 6 every 2, or 9 every
            // tick. At the cap the legs spin and the next action waits 5 ticks. For example, in
            // phase 2 the seventh scheduled action spins instead of attacking.
            switch (iFase)
            {
                case 1:
                    if (iContadorAtaques < 3)
                    {
                        Escupir();
                        iIntervaloAccion = iContadorTiempo + 3;
                    }
                    else
                    {
                        StartCoroutine(GirarPiernas());
                        iIntervaloAccion = iContadorTiempo + 5;
                    }
                    break;
                case 2:
                    if (iContadorAtaques < 6)
                    {
                        Escupir();
                        iIntervaloAccion = iContadorTiempo + 2;
                    }
                    else
                    {
                        StartCoroutine(GirarPiernas());
                        iIntervaloAccion = iContadorTiempo + 5;
                    }
                    break;
                case 3:
                    if (iContadorAtaques < 9)
                    {
                        Escupir();
                        iIntervaloAccion = iContadorTiempo + 1;
                        
                    }
                    else
                    {
                        StartCoroutine(GirarPiernas());
                        iIntervaloAccion = iContadorTiempo + 5;
                    }
                    break;
                default:
                    if (iContadorAtaques < 3)
                    {
                        Escupir();
                        iIntervaloAccion = iContadorTiempo + 3;
                    }
                    else
                    {
                        StartCoroutine(GirarPiernas());
                        iIntervaloAccion = iContadorTiempo + 5;
                    }
                    break;

            }
        } 
    }

    /// <summary>
    /// iFase advances at once, so the next scheduled action already uses the harder pacing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            switch (iFase)
            {
                case 1:
                    AudioManager.play("BossGolpe");
                    ScreenShake.Instance.Shake();
                    iFase++;
                    StartCoroutine(AbrirBoca());
                    // Releases the first tooth to physics and throws it up and to the right.
                    gotooth1.isKinematic = false;
                    gotooth1.AddForce(new Vector2(50, 75));
                    gotooth1.AddTorque(100);

                    // The ground UFO appears from phase 2, and phase 3 adds the side pair.
                    UFOBOSSGround.SetActive(true);
                    // Passing true keeps Robot.delay set for 0.8 seconds after the push.
                    StartCoroutine(EmpujarPlayer(8, true));
                    break;
                case 2:
                    AudioManager.play("BossGolpe");
                    ScreenShake.Instance.Shake();
                    iFase++;
                    StartCoroutine(AbrirBoca());
                    gotooth2.isKinematic = false;
                    gotooth2.AddForce(new Vector2(-50, 75));
                    gotooth2.AddTorque(100);
                    UFOBOSSLeft.SetActive(true);
                    UFOBOSSRight.SetActive(true);
                    StartCoroutine(EmpujarPlayer(8, true));
                    break;
                case 3:
                    AudioManager.play("BossMuere");
                    ScreenShake.Instance.Shake();
                    iFase++;
                    StartCoroutine(AbrirBoca());
                    gotooth3.isKinematic = false;
                    gotooth3.AddForce(new Vector2(50, 75));
                    gotooth3.AddTorque(100);
                    // Fade-out, light ramp, music fade and push all run in parallel.
                    StartCoroutine(Muerte());
                    StartCoroutine(EncenderLuz());
                    StartCoroutine(ChangeMusic());
                    // The final hit pushes with 5 instead of 8.
                    StartCoroutine(EmpujarPlayer(5, true));
                    break;
                // Once the boss is beaten, further contacts do nothing.
                case 4:
                    break;
                default:
                    iFase++;
                    break;

            }
        }
        
    }

    /// <summary>
    /// A solid contact also knocks the robot down, but without the 0.8 second hold.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.transform.tag == "Player")
        {
            StartCoroutine(EmpujarPlayer(8, false));
        }
    }

    /// <summary>
    /// Clears the robot's linear and angular velocity, then applies a downward impulse of size
    /// fuerza. Robot.delay is true for the whole push.
    /// </summary>
    IEnumerator EmpujarPlayer(int fuerza, bool delay)
    {
        Robot.delay = true;

        goRobot.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        goRobot.GetComponent<Rigidbody2D>().angularVelocity = 0;
        goRobot.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -fuerza), ForceMode2D.Impulse);
        if (delay)
        {
            yield return new WaitForSeconds(0.8f);
        }
        // Even without the delay, this waits a frame, so Robot.delay stays set for at least one
        // frame.
        yield return null;
        Robot.delay = false;
    }

    /// <summary>
    /// Shows the open-mouth sprite for 0.2 seconds. Overlapping calls each restore spNormal when
    /// they end.
    /// </summary>
    IEnumerator AbrirBoca()
    {
        sprSprite.sprite = spMouth;
        yield return new WaitForSeconds(0.2f);
        sprSprite.sprite = spNormal;
    }

    /// <summary>
    /// Turns the legs from 0 to 178 degrees in 2-degree steps and holds for 1 second. If the boss
    /// is still alive, it continues from 180 to 354 in 6-degree steps and then resets the attack
    /// count so attacks resume.
    /// </summary>
    IEnumerator GirarPiernas()
    {
        for (float i = 0; i < 180; i = i + 2)
        {
            goLegs.transform.eulerAngles = new Vector3(0, 0, i);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(1.0f);
        // If the boss was beaten during the spin, the legs stay half-turned and the count is left
        // as is.
        if (iFase < 4)
        {
            for (float i = 180; i < 360; i = i + 6)
            {
                goLegs.transform.eulerAngles = new Vector3(0, 0, i);
                yield return new WaitForSeconds(0.01f);
            }
            iContadorAtaques = 0;
        }
        yield return null;
    }

    /// <summary>
    /// The sound, shake and count happen even when all three projectiles are already active, and
    /// then nothing is launched.
    /// </summary>
    void Escupir()
    {
        AudioManager.play("BossDisparo");
        ScreenShake.Instance.Shake();
        iContadorAtaques++;
        if (!goMiniAlienAttack1.activeSelf)
        {
            StartCoroutine(AbrirBoca());
            goMiniAlienAttack1.SetActive(true);
        } else if (!goMiniAlienAttack2.activeSelf)
        {
            StartCoroutine(AbrirBoca());
            goMiniAlienAttack2.SetActive(true);
        }
        else if (!goMiniAlienAttack3.activeSelf)
        {
            StartCoroutine(AbrirBoca());
            goMiniAlienAttack3.SetActive(true);
        }
    }

    /// <summary>
    /// Disables the boss's colliders and UFOs, then fades the boss and child sprites from alpha 1
    /// toward 0 in 0.01 steps, about 100 waits. Finally it restores white colour and only the
    /// boss's own BoxCollider2D before deactivating the object.
    /// </summary>
    IEnumerator Muerte()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        goLegs.GetComponent<PolygonCollider2D>().enabled = false;

        UFOBOSSGround.SetActive(false);
        UFOBOSSLeft.SetActive(false);
        UFOBOSSRight.SetActive(false);

        foreach (BoxCollider2D childcoll in gameObject.GetComponentsInChildren<BoxCollider2D>())
        {
            childcoll.enabled = false;
        }
        for (float i = 1f; i > 0; i -= 0.01f)
        {
            sprSprite.color = new Color(1, 1, 1, i);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(1, 1, 1, i);
            }
           
            yield return new WaitForSeconds(0.01f);
        }
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        sprSprite.color = Color.white;
        foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            child.color = Color.white;
        }
        gameObject.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// Raises the intensity by 0.01 per step until it reaches 1.5. Starting from 0 this takes about
    /// 150 steps.
    /// </summary>
    IEnumerator EncenderLuz()
    {
        while (Luz.intensity < 1.5f)
        {
            Luz.intensity += 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
        yield return null;
    }

    /// <summary>
    /// Fades the volume to 0.2 in 0.01 steps, then swaps to acMenuMusic at full volume. The clip is
    /// swapped even when MusicControl.MusicOn is false, but it only plays when that flag is set.
    /// </summary>
    IEnumerator ChangeMusic()
    {
        while (asMusic.volume > 0.2f)
        {
            asMusic.volume -= 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
        asMusic.clip = acMenuMusic;
        asMusic.volume = 1.0f;
        if (MusicControl.MusicOn)
        {
            asMusic.Play();
        }
        yield return null;

    }
}
