/*
 * Controls the player robot. A click or tap that is not over UI, made while the game runs and is
 * neither paused nor delayed, halves the robot's velocity and pushes it toward the tap. The flame
 * is aimed that way. Collisions are sorted by tag into plain sounds, arm releases that drop
 * attached mini-robots, or one of four death coroutines that fade, shrink or pulse the robot and
 * raise GameOverRobot. An active shield is used up instead of dying. Each death coroutine sets the
 * static delay and bMuriendo flags, which block input here and grabbing in RobotArm.
 */
using UnityEngine;
using System.Collections;

public class Robot : MonoBehaviour {

    Rigidbody2D rbFisica;
    Transform trTransform;
    Vector2 v2PosicionMouse;
    float fDistancia;
    float fFactor;
    public float fFuerza;
    /// <summary>
    /// Set in Awake to the most recently awakened robot, as a static handle for other code.
    /// </summary>
    public static Robot Instancia;
    public GameObject goLlama;
    public GameObject goShield;
    /// <summary>
    /// Set true by each death coroutine; while it is true, Update ignores taps.
    /// </summary>
    public static bool delay;
    /// <summary>
    /// Set when a death starts; RobotArm reads it and refuses to grab mini-robots.
    /// </summary>
    public static bool bMuriendo;
    public RobotArm sRightArm;
    public RobotArm sLeftArm;
    public delegate void RobotDesaparece();
    /// <summary>
    /// Raised when the robot dies, or leaves the play area, while GameManager.bGame is true.
    /// </summary>
    public static event RobotDesaparece GameOverRobot;
    public static float fRobotDrag;
    public static bool bRobotBig;
    /// <summary>
    /// Cleared on teleport and set again 0.6 seconds later, so teleports are spaced at least that
    /// far apart.
    /// </summary>
    bool bTeleportable;
    AudioSource asAudio;
    public static bool paused=false;

    void Awake()
    {
        asAudio = GetComponent<AudioSource>();
        rbFisica = GetComponent<Rigidbody2D>();
        fRobotDrag = rbFisica.drag;
        trTransform = transform;
        Instancia = this;
    }
    void Start ()
    {
        bMuriendo = false;
        paused = false;
        delay = false;
        bRobotBig = false;
        bTeleportable = true;
        Empujon();
    }
    /// <summary>
    /// Waits 1.4 seconds of scaled time, then sets Time.timeScale back to 1.
    /// </summary>
    IEnumerator TimeBack() {
        yield return new WaitForSeconds(1.4f);
        Time.timeScale=1f;
    }

    void Update () 
    {
        
        // IsPointerOverGameObject filters out taps that land on UI elements.
        if (Input.GetMouseButtonDown (0)&&GameManager.bGame && !paused && !delay && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) {
			Vector3 MousePosition = Input.mousePosition;
			MousePosition.z = 10.0f; //distancia entre la camara y el objeto;
			v2PosicionMouse = Camera.main.ScreenToWorldPoint (MousePosition);

			fDistancia = Vector2.Distance (rbFisica.position, v2PosicionMouse);
			// Dividing by distance and then multiplying by the unnormalised offset makes the
			// impulse about fFuerza in size wherever the tap lands. A tap exactly on the robot
			// gives a distance of zero and no push.
			fFactor = fDistancia > 0 ? fFuerza / fDistancia : 0;

            // Halving the current velocity before the impulse lets a new tap turn the robot
            // instead of piling onto its old motion.
            rbFisica.velocity /= 2;
			// For example, with fFuerza 5 and a tap 2 units to the right, fFactor is 2.5 and the
			// offset is (2,0). That gives an impulse of (5,0), which is then scaled by
			// RobotPowerUps.fImpulsoRobot.
			rbFisica.AddForce((v2PosicionMouse - rbFisica.position)*fFactor*RobotPowerUps.fImpulsoRobot, ForceMode2D.Impulse);

            if (SoundControl.SoundOn) { asAudio.Play();  }

            Vector2 dir = v2PosicionMouse - rbFisica.position;
            float ang = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // Atan2 gives the tap direction in degrees from +x. A tap straight up gives 90, so the
            // flame rotation is 90 - 270 = -180 degrees.
            goLlama.transform.rotation = Quaternion.AngleAxis(ang - 270, Vector3.forward);

            goLlama.SetActive(true);
		}
    }

    void OnBecameInvisible()
    {
        // Dropping out of view is not enough on its own. Only a position outside the freshly
        // refreshed PlayArea bounds counts as leaving.
        PlayArea.Refresh();
        if (trTransform.position.y > PlayArea.Top || trTransform.position.y < PlayArea.Bottom || trTransform.position.x > PlayArea.Right || trTransform.position.x < PlayArea.Left)
        {
            if (GameManager.bGame)
            {
                // The event has no handler until something subscribes, hence the null check.
                if (GameOverRobot != null)
                {
                    GameOverRobot();
                }
                AudioManager.play("MuerteRobot");
            }
            // The arms release their mini-robots before the robot is deactivated.
            Separar();
            gameObject.SetActive(false);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        switch (coll.transform.tag)
        {
            case "RobotFriend":
                {
                    coll.gameObject.SendMessage("Activar");
                    break;
                }
            case "Ovni":
                {
                    // The shield rule used for the Ovni, Gargantua, MuerteFuego and Muerte tags: a
                    // shield is spent to absorb the hit, and otherwise the matching death
                    // coroutine runs with a screen shake.
                    if (RobotPowerUps.bProtected)
                    {
                        RobotShield.instancia.DesactivarShield();
                    }
                    else
                    {
                        StartCoroutine(MuerteOvni());
                        ScreenShake.Instance.Shake();
                    }
                    break;
                }

            case "Gargantua":
                {

                    if (RobotPowerUps.bProtected)
                    {
                        RobotShield.instancia.DesactivarShield();
                    }
                    else
                    {
                        StartCoroutine(MuerteGargantua());
                        ScreenShake.Instance.Shake();
                    }
                    break;
                }
            
            case "MuerteFuego":
                {

                    if (RobotPowerUps.bProtected)
                    {
                        RobotShield.instancia.DesactivarShield();
                    }
                    else
                    {
                        StartCoroutine(MuerteFuego());
                        ScreenShake.Instance.Shake();
                    }
                    break;
                }

            case "Muerte":
                {
                        if (RobotPowerUps.bProtected)
                        {
                            RobotShield.instancia.DesactivarShield();
                        }
                        else
                        {
							StartCoroutine(Muerte());
							ScreenShake.Instance.Shake();
						}
                    break;
                }

            case "Meteorito":
                {
                        // The sound, shake and debris happen on every meteor hit. The arms let go
                        // only when the robot is neither big nor shielded.
                        SonidoMeteorito();
                        ScreenShake.Instance.Shake();
                        CheckDebris(coll, trTransform.position);
                        if (!bRobotBig)
                        {
                            if (!RobotPowerUps.bProtected)
                            {
                                Separar();
                            }
                        }
                        break;
                }

            case "MeteoritoFollow":
                {
                        SonidoMeteorito();
                        ScreenShake.Instance.Shake();
                        CheckDebris(coll, trTransform.position);
                        // A following meteor is also told to stop chasing once it hits.
                        coll.gameObject.SendMessage("DejarDeSeguir");
                        if (!bRobotBig)
                        {
                            if (!RobotPowerUps.bProtected)
                            {
                                Separar();
                            }
                        }
                        break;
                }

            case "Moon":
                {
                    AudioManager.play("Meteorito2");
                    break;
                }

                
            case "PlayerSuelta":
                {
                        // Unlike meteors, size gives no protection here; only the shield stops the
                        // arms from letting go.
                        if (!RobotPowerUps.bProtected)
                        {
                            Separar();
                        }
                        break;
                }
                
            case "Pipe":
                AudioManager.play("Pipe");
                break;
            case "OvniShield":
                {
                        // The ShieldOvni reaction runs only if that component exists. The sound
                        // and shake play either way.
                        if (coll.gameObject.GetComponent<ShieldOvni>() != null)
                        {
                            coll.gameObject.GetComponent<ShieldOvni>().Impulso(rbFisica,trTransform);
                            coll.gameObject.GetComponent<ShieldOvni>().PoderShieldRobot();
                        }
                        AudioPickUps.play("escudo_enemy");
						ScreenShake.Instance.Shake();
						break;
                }
        }
    }

    void OnTriggerEnter2D(Collider2D coll) {
        // A Coin adds 1 and a CoinBig adds 25; each pickup is destroyed once counted.
        if (coll.transform.tag == "Coin") {
            CoinManager.instancia.addCoin(1);
            Destroy (coll.gameObject);
        }else if(coll.transform.tag == "CoinBig"){
			CoinManager.instancia.addCoin(25);
			Destroy (coll.gameObject);
		}
	}

	/// <summary>
	/// Using Stay instead of Enter means a shield pickup overlapped while still protected is taken
	/// as soon as protection ends.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll){
		if (coll.transform.tag == "RobotShield"){
			if (!goShield.activeInHierarchy){
				if(!RobotPowerUps.bProtected){
	                goShield.SetActive(true);
	                Destroy (coll.gameObject);
	            }
			}
		}
	}

    void Separar()
    {
        sRightArm.SepararArms();
        sLeftArm.SepararArms();
    }

    void CheckDebris(Collision2D col, Vector3 pos)
    {
        // The debris spawns at the midpoint of the two positions. For example, a robot at (0,0)
        // and a meteor at (2,4) give (1,2,0).
        Vector3 AreaApprox = new Vector3((pos.x + col.transform.position.x) / 2, (pos.y + col.transform.position.y) / 2, 0);
        col.gameObject.GetComponent<MeteoritoDebris>().Create(AreaApprox, col);
    }

    /// <summary>
    /// A laser hit plays the laser death unless the robot is protected. Unlike collisions, it does
    /// not spend the shield.
    /// </summary>
    public void TocadoLaser()
    {
        if (!RobotPowerUps.bProtected)
            StartCoroutine(MuerteOvni());
    }

    void SonidoMeteorito()
    {
        // Random.Range with ints excludes the upper bound, so it picks 0 or 1 with equal odds.
        switch (Random.Range(0, 2))
        {
            case 0:
                AudioManager.play("Meteorito1");
                break;

            case 1:
                AudioManager.play("Meteorito2");
                break;
        }
    }

    IEnumerator Muerte()
    {
        Separar();
        delay = true;
        bMuriendo = true;

        AudioManager.play("Muerte");
        // The robot's own collider goes first, then the hinge joints and the child colliders. This
        // lets the parts drift apart, slowed by drag 6.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        rbFisica.isKinematic = true;

        foreach (HingeJoint2D joint in gameObject.GetComponents<HingeJoint2D>())
        {
            joint.enabled = false;
        }
        foreach (Rigidbody2D child in gameObject.GetComponentsInChildren<Rigidbody2D>())
        {
            child.drag = 6;  
        }
        foreach (BoxCollider2D BoxColl in gameObject.GetComponentsInChildren<BoxCollider2D>())
        {
            BoxColl.enabled = false;
        }
        // Both loops use the same float countdown, so they run the same number of steps: about ten
        // multiplications by 1.05, then as many divisions, which returns the robot to its starting
        // scale.
        for (float f = 1f; f > 0; f -= 0.1f)
        {
            trTransform.localScale *= 1.05f;      
            yield return new WaitForSeconds(0.005f);
        }

        for (float f = 1f; f > 0; f -= 0.1f)
        {
            trTransform.localScale /= 1.05f;
            yield return new WaitForSeconds(0.005f);
        }

        yield return new WaitForSeconds(0.01f);
        if (GameManager.bGame){
				GameOverRobot();
		}
    }

    IEnumerator MuerteOvni()
    {
        delay = true;
        bMuriendo = true;
        AudioManager.play("MuerteLaser");
        // Cutting the velocity to 30% slows the robot while it fades.
        rbFisica.velocity *= 0.3f;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();

        //Perder velocidad y fundido a negro.
        for (float f = 1; f > 0; f -= 0.02f)
        {
            rend.color = new Color(f,f,f,f);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(f, f, f, f);
            }
            yield return new WaitForSeconds(0.01f);
        }
        Separar();
        if (GameManager.bGame){
				GameOverRobot();
			}
        gameObject.SetActive (false);
        yield return null;
    }

    IEnumerator MuerteFuego()
    {
        delay = true;
        bMuriendo = true;

        AudioManager.play("MuerteFuego");
        // A kinematic body stops reacting to forces while it darkens. Alpha stays at 1, so it
        // turns black rather than transparent.
        rbFisica.isKinematic = true;

        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();

        //Fundido a negro.
        for (float f = 1f; f > 0; f -= 0.02f)
        {
            rend.color = new Color(f, f, f, 1);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(f, f, f, 1); 
            }
            yield return new WaitForSeconds(0.01f);
        }
        Separar();
        if (GameManager.bGame)
        {
            GameOverRobot();
        }
        yield return null;
    }
    IEnumerator MuerteGargantua()
    {
        delay = true;
        bMuriendo = true;
        AudioManager.play("MuerteGargantua");
        // The robot and all child bodies are stopped before a torque of 1000 spins it. Its scale
        // then shrinks together with the alpha.
        rbFisica.velocity = Vector2.zero;
        //Para todos los cuerpos del robot.
        foreach (Rigidbody2D child in gameObject.GetComponentsInChildren<Rigidbody2D>())
        {
            child.velocity = Vector2.zero;
        }
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        rbFisica.AddTorque(1000);
        SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();

        //Impulso y fundido a negro.
        for (float f = 1; f > 0; f -= 0.02f)
        {
            rend.color = new Color(1f, 1f, 1f, f);
            // The z scale becomes 0 from the first step, and x and y follow f down toward 0.
            trTransform.localScale = new Vector3(f, f, 0);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                child.color = new Color(1f, 1f, 1f,f);
            }
            yield return new WaitForSeconds(0.01f);
        }
        Separar();
        if (GameManager.bGame)
        {
            GameOverRobot();
        }
        gameObject.SetActive (false);
        yield return null;
    }

    public void Empujon()
    {
        // Applies a torque of 50 on start, giving the robot a slight spin.
        rbFisica.AddTorque(50);
    }

    public void ParpadeoSprite()
    {
        StartCoroutine(ActivarDesactivarSprite());
    }

    /// <summary>
    /// Used while protected. It blinks every sprite except the Shield and Flame ones between alpha
    /// 0.3 and 1, about five times at 0.2 seconds per blink, and only then clears bProtected.
    /// </summary>
    IEnumerator ActivarDesactivarSprite()
    {
        //Parpadeo de transparencia.
        for (float f = 1; f > 0; f -= 0.2f)
        {
            foreach(SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                if (child.transform.tag != "Shield" && child.transform.tag != "Flame")
                {
                    child.color = new Color(1f, 1f, 1f, 0.3f);
                }
            }
            yield return new WaitForSeconds(0.1f);
            foreach (SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                if (child.transform.tag != "Shield" && child.transform.tag != "Flame")
                {
                    child.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        RobotPowerUps.bProtected = false;
        yield return null;
    }

    public void Teleport(Vector3 pos)
    {
        if (bTeleportable)
        {
            AudioManager.play("Teleport");
            rbFisica.velocity = Vector2.zero;
            // Velocity is cleared first so the robot does not carry its old motion into the new
            // spot. The arms move any held mini-robots to the same point.
            transform.position = pos;
            sRightArm.TeleportRobots(pos);
            sLeftArm.TeleportRobots(pos);
            rbFisica.isKinematic = true;
            bTeleportable = false;
            StartCoroutine(ActivateTeleport());
        }
    }

    public IEnumerator ActivateTeleport()
    {
        // The body stays kinematic for 0.3 seconds after a teleport, and a further teleport is
        // blocked for another 0.3 seconds.
        yield return new WaitForSeconds(0.3f);
        rbFisica.isKinematic = false;
        yield return new WaitForSeconds(0.3f);
        bTeleportable = true;

    }
    
}
