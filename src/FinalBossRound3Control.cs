/*
 * Runs a three-stage boss fight. Update turns time into one-second ticks, and Acciones acts when
 * the tick count equals iIntervaloAccion, so each timed action is scheduled by moving that target.
 * Player contact in OnTriggerEnter2D raises iFase, shrinks and moves the boss, fades in a
 * teleporter where the boss was and knocks a tooth loose; the third contact fades the boss out.
 * Stage 1 dashes at the robot through Attack, while later stages chase or spit, switched by the
 * static flags bFollow and bEscupir, which the teleporter script also writes.
 */
using UnityEngine;
using System.Collections;

public class FinalBossRound3Control : MonoBehaviour {

	public Rigidbody2D rbRobot;
	public GameObject goLegs;
	public GameObject goMiniAlienAttack1;
	public GameObject goMiniAlienAttack2;
	public GameObject goMiniAlienAttack3;
	public GameObject goFase2;
	public GameObject goFase3;

	public Light Luz;
	
	private int iFase;
	/// <summary>
	/// Tick counter, advanced by one for each elapsed second in Update; it is public so the
	/// teleporter script can schedule relative to it.
	/// </summary>
	public int iContadorTiempo;
	private float fIntervaloTiempo;
	/// <summary>
	/// Tick on which Acciones acts next. The match must be exact, so once the counter has passed
	/// this target nothing happens until some code sets a new one.
	/// </summary>
	public int iIntervaloAccion;             

	public SpriteRenderer sprSprite;
	public Sprite spMouth;
	public Sprite spNormal;

	private Rigidbody2D rbFisica;              

	/// <summary>
	/// Static and shared: ShieldAgain and the teleporter script set it, TocadoPinchos clears it,
	/// and it gates spitting in stage 3.
	/// </summary>
	public static bool bEscupir;
	private bool bTocado;

	public Transform goTop;
	public Transform goBottom;

	public Rigidbody2D gotooth1;
	public Rigidbody2D gotooth2;
	public Rigidbody2D gotooth3;

	/// <summary>
	/// Static; while it is true, FixedUpdate moves the boss toward the robot.
	/// </summary>
	public static bool bFollow;
	public float fSpeed;
	private float fFactor;
	
	private Vector2 v2Direccion;

	public GameObject goShield;

	/// <summary>
	/// Keeps WaitToStop runs from overlapping. ActivarFase sets it, and after that nothing clears
	/// it, so the stage-1 dash cycle ends.
	/// </summary>
	private bool bWait; 

	private Vector3 v3Pantalla;
	public Camera cCamara;

	public Transform tFase2Teleporter;
	public Transform tFase3Teleporter;

	private Vector2 v2PuntoA;
	private Vector2 v2PuntoB;

	public GameObject goMeteorito;

	/// <summary>
	/// Starts true. In stage 2, ShieldAgain uses it to skip chasing on the first shield cycle;
	/// stage 3 reuses it to skip enabling spitting once.
	/// </summary>
	private bool bFase2First;

	/// <summary>
	/// Boss position captured at the moment of the hit; ActivarFase later places the new teleporter
	/// there, after MoverBoss has moved the boss.
	/// </summary>
	private Vector3 BossPos;

	private Transform tTransform;

	public GameObject goSword;

	public GameObject goFinalBossAtract;

	public GameObject AtractSword;

	public AudioSource asMusic;

	public AudioClip acMenuMusic;

	void Start () {

		bEscupir = false;

		tTransform = transform;

		rbFisica = GetComponent<Rigidbody2D>();

		// Scheduling is in one-second steps: fIntervaloTiempo advances by 1 per tick, so a late
		// frame catches up one tick per frame, not all at once.
		fIntervaloTiempo = Time.time + 1;
		iContadorTiempo = 0;
		// The first timed action falls on tick 7, which in stage 1 switches on the meteorite.
		iIntervaloAccion = iContadorTiempo + 7;

		iFase = 1;

		bTocado = false;

		bFollow = false;

		bWait = false;

		bFase2First = true;

		// The first stage-1 dash starts immediately.
		Attack();
	}
	
	void Update () {

		// No ticks are counted while GameManager.bGame is false, but fIntervaloTiempo falls behind
		// Time.time, so on resume the missed ticks replay one per frame.
		if(GameManager.bGame)
		{
			if(Time.time > fIntervaloTiempo)
			{
				fIntervaloTiempo++;
				iContadorTiempo++;
				Acciones();				
			}
		}
	}
	
	void FixedUpdate() {


		if(bFollow)
		{
			// Dividing fSpeed by the distance scales the offset to length fSpeed, so the speed is
			// the same at any range. With distance 4 and fSpeed 2 the factor is 0.5, the offset of
			// length 4 becomes 2, and the boss moves 2 units per second.
			fFactor = fSpeed/Vector2.Distance(rbFisica.position,rbRobot.position);
			v2Direccion = rbRobot.position - rbFisica.position;
			rbFisica.MovePosition(rbFisica.position + v2Direccion * fFactor * Time.deltaTime);
		}

	}

	void Acciones()
	{

		if(iContadorTiempo == iIntervaloAccion)
		{
			// Stage 4 is reached by the third hit and has no timed actions.
			if(iFase != 4)
			{
				switch(iFase)
				{
				case 1:

					// Stage 1 does not move the target itself, so this check only runs on the tick
					// the target names.
					if(!goMeteorito.activeInHierarchy)
					{
						goMeteorito.SetActive(true);
					}

					break;
				case 2:

					// Stage 2 only pushes its action time forward by two ticks; the chasing itself
					// is driven by bFollow.
					iIntervaloAccion = iContadorTiempo + 2;

					break;
				case 3:

					// While spitting is off the target is not advanced, so timed spits stop until
					// ShieldAgain or the teleporter script sets a new target.
					if(bEscupir == true)
					{
						Escupir();
						iIntervaloAccion = iContadorTiempo + 2;
					}
					break;
				}
			}
		}

	}

	void OnTriggerEnter2D(Collider2D coll)
	{

		// bTocado blocks repeat hits until ShieldAgain clears it; stage 3 never sets it because
		// the boss dies.
		if(coll.tag == "Player" && !bTocado)
		{

			// MoverBoss and ActivarFase read iFase only after their first yield, so they see the
			// already raised stage whichever order the calls run in.
			switch(iFase)
			{
			case 1:

				BossPos = tTransform.position;

				AudioManager.play("BossGolpe");
				ScreenShake.Instance.Shake();

				bTocado = true;			

				StartCoroutine(MoverBoss());

				PlayArea.Refresh();

				iFase++;

				StartCoroutine(AbrirBoca());

				// Holds the player's body still for 0.3 s.
				StartCoroutine(DelayPlayer(coll.attachedRigidbody));

				StartCoroutine(ActivarFase());

				// Turning isKinematic off first lets the tooth move under physics before the push
				// and spin are applied.
				gotooth1.isKinematic = false;
				gotooth1.AddForce(new Vector2(50,75));
				gotooth1.AddTorque(100);

				break;
			case 2:

				BossPos = tTransform.position;
				
				iFase++;

				AudioManager.play("BossGolpe");
				ScreenShake.Instance.Shake();

				bTocado = true;
				
				PlayArea.Refresh();

				StartCoroutine(MoverBoss());

				StartCoroutine(DelayPlayer(coll.attachedRigidbody));

				StartCoroutine(ActivarFase());

				StartCoroutine(AbrirBoca());

				gotooth2.isKinematic = false;
				gotooth2.AddForce(new Vector2(-50,75));
				gotooth2.AddTorque(100);

				break;
			case 3:

				// The third hit sets no bTocado and opens no teleporter. The boss fades out in
				// Muerte while the light rises and the music changes.
				goFinalBossAtract.SetActive(false);
				
				AudioManager.play("BossMuere");
				ScreenShake.Instance.Shake();

				iFase++;

				goTop.position = new Vector3(0, 16, 0);

				PlayArea.Refresh();

				StartCoroutine(AbrirBoca());

				StartCoroutine(Muerte());

				StartCoroutine(EncenderLuz());
				StartCoroutine(ChangeMusic());

				StartCoroutine(EmpujarPlayer(5, true));

				gotooth3.isKinematic = false;
				gotooth3.AddForce(new Vector2(50,75));
				gotooth3.AddTorque(100);

				break;
			// Later contacts only raise iFase; no switch here has a case above 3, so nothing else
			// is triggered.
			default:
				iFase++;
				break;
			}

		}
		
		if(coll.tag == "StopMoon")
		{

			// It is started by name so that ActivarFase's StopCoroutine("WaitToStop") can cancel
			// it, because the string overload only stops coroutines started by string.
			StartCoroutine("WaitToStop");

		}

		
	}

	IEnumerator MoverBoss()
	{

		float scale = 1;
		
		// Scale shrinks by 0.07 per step: 15 steps take it from 1 to -0.05, which takes 0.15 s or
		// more depending on frame rate.
		while(scale > 0)
		{
			scale -= 0.07f;
			tTransform.localScale = new Vector3(scale,scale,scale);
			yield return new WaitForSeconds(0.01f);
		}
		// Stage 2 keeps this half size; stage 3 resets the boss to full size below.
		tTransform.localScale = new Vector3(0.5f,0.5f,0.5f);

		rbFisica.velocity = Vector2.zero;
		rbFisica.angularVelocity = 0;

		// The caller has already raised iFase, so 2 means after the first hit and 3 after the
		// second.
		if(iFase == 2)
		{
			tTransform.position = new Vector3(0,-2,0);
		}
		if(iFase == 3)
		{
			tTransform.position = new Vector3(0,10.5f,0);
			tTransform.localScale = new Vector3(1,1,1);
			tTransform.rotation = Quaternion.identity;
		}
	}

	IEnumerator ActivarFase()
	{
		// Cancels a pending stage-1 dash and leaves bWait set, so WaitToStop does nothing from now
		// on.
		StopCoroutine("WaitToStop");
		bWait = true;

		rbFisica.isKinematic = false;
		yield return new WaitForSeconds(0.2f);
		if(iFase == 2)
		{

			tFase2Teleporter.position = BossPos;
			goFase2.SetActive(true);
			
			// The collider stays off while the sprite fades in by 0.005 alpha per step (about 200
			// steps), so the teleporter can be entered only once it is fully visible.
			tFase2Teleporter.GetComponent<BoxCollider2D>().enabled = false;
			SpriteRenderer sprTeleport = tFase2Teleporter.GetComponent<SpriteRenderer>();
			
			float fAlpha = 0;
			
			while(fAlpha < 1)
			{
				sprTeleport.color = new Color(1,1,1,fAlpha);
				yield return new WaitForSeconds(0.01f);
				fAlpha += 0.005f;
			}
			
			tFase2Teleporter.GetComponent<BoxCollider2D>().enabled = true;


		}
		else if(iFase == 3)
		{
			tFase3Teleporter.position = BossPos;
			goFase3.SetActive(true);

			
			tFase3Teleporter.GetComponent<BoxCollider2D>().enabled = false;
			SpriteRenderer sprTeleport = tFase3Teleporter.GetComponent<SpriteRenderer>();
			
			float fAlpha = 0;
			
			while(fAlpha < 1)
			{
				sprTeleport.color = new Color(1,1,1,fAlpha);
				yield return new WaitForSeconds(0.01f);
				fAlpha += 0.005f;
			}

			tFase3Teleporter.GetComponent<BoxCollider2D>().enabled = true;
		}

	}

	void OnBecameInvisible ()
	{

		// Only stage 1 moves the boss off-screen to a new side when it leaves view.
		if(iFase == 1)
		{
			if(cCamara != null)
			{
				// World position of the top-right screen corner at depth 10; without a camera, the
				// last stored corner is reused.
				v3Pantalla = cCamara.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,10));
			}

			// Case 0 places the boss left and case 1 right, 5 units beyond the mirrored or actual
			// corner x at a random height; cases 2 and 3 place it above or below at a random x.
			switch (Random.Range(0,4))
			{
			case 0:
				tTransform.position = new Vector3(v3Pantalla.x*-1 - 5,Random.Range(v3Pantalla.y-17.8f,v3Pantalla.y),0);
				break;
			case 1:
				tTransform.position = new Vector3(v3Pantalla.x + 5,Random.Range(v3Pantalla.y-17.8f,v3Pantalla.y),0);
				break;
			case 2:
				tTransform.position = new Vector3(Random.Range(v3Pantalla.x*-1 - 5,v3Pantalla.x + 5),v3Pantalla.y+17.8f,0);
				break;
			default:
				tTransform.position = new Vector3(Random.Range(v3Pantalla.x*-1 - 5,v3Pantalla.x + 5),v3Pantalla.y-17.8f - 5,0);
				break;
			}

			// Coroutines cannot start on an inactive object, hence this check.
			if(gameObject.activeInHierarchy)
			{
				StartCoroutine("WaitToStop");
			}

			// Re-enables both colliders and resets the shield scale before the next dash.
			GetComponent<CircleCollider2D>().enabled = true;
			goShield.GetComponent<CircleCollider2D>().enabled = true;
			goShield.transform.localScale = new Vector3(1,1,1);
		}


	}

	IEnumerator WaitToStop()
	{
		// bWait stops a call from StopMoon and one from OnBecameInvisible from overlapping. The
		// boss is held kinematic for 1 s, then dashes, and further calls are refused for another
		// 0.5 s.
		if(!bWait)
		{
			bWait = true;
			rbFisica.isKinematic = true;
			yield return new WaitForSeconds(1);
			rbFisica.isKinematic = false;

			Attack();
			yield return new WaitForSeconds(0.5f);
			bWait = false;
		}
	}

	void TocadoPinchos()
	{

		if(iFase == 1)
		{
			// Stage 1 clears motion, then applies an impulse of length 200 toward (0,-29) whatever
			// the distance, followed by a shield cycle with a 2 s pause.
			v2PuntoB = new Vector2(0,-29);

			rbFisica.angularVelocity = 0;
			rbFisica.velocity = Vector2.zero;
			
			v2PuntoA = rbFisica.position;
			v2Direccion = (v2PuntoB - v2PuntoA) * (200/Vector2.Distance(v2PuntoA,v2PuntoB));
			
			rbFisica.AddForce(v2Direccion,ForceMode2D.Impulse);

			StartCoroutine("ShieldAgain", 2);
		}
		else if(iFase == 2)
		{
			v2PuntoB = new Vector2(0,-8);

			rbFisica.angularVelocity = 0;
			rbFisica.velocity = Vector2.zero;
			
			v2PuntoA = rbFisica.position;
			v2Direccion = (v2PuntoB - v2PuntoA) * (200/Vector2.Distance(v2PuntoA,v2PuntoB));
			
			rbFisica.AddForce(v2Direccion,ForceMode2D.Impulse);
			
			// Chasing stays off until a later ShieldAgain turns it back on.
			bFollow = false;

			StartCoroutine("ShieldAgain", 2);
		}
		else if(iFase == 3)
		{
			// Stage 3 pushes the robot instead: spitting stops, the robot is pushed down, the
			// shield cycle pauses 3 s and the sword fades out.
			bEscupir = false;
			
			StartCoroutine(EmpujarPlayer(6, true));

			StartCoroutine("ShieldAgain", 3);
			StartCoroutine("DestruirEspada");
		}




	}

	IEnumerator ShieldAgain(int tiempo)
	{

		// Both colliders stay off for the whole cycle, so the boss can be neither hit nor touched
		// until it ends.
		goShield.GetComponent<CircleCollider2D>().enabled = false;
		GetComponent<CircleCollider2D>().enabled = false;
		
		float scale = 1;
		
		// The shield grows from 1 to 2 and shrinks to 0 in steps of 0.25, waits tiempo seconds,
		// then grows from 0 to 2 and settles back at 1.
		while(scale < 2)
		{
			scale += 0.25f;
			goShield.transform.localScale = new Vector3(scale,scale,scale);
			yield return new WaitForSeconds(0.01f);
		}
		scale = 2;
		
		while(scale > 0)
		{
			scale -= 0.25f;
			goShield.transform.localScale = new Vector3(scale,scale,scale);
			yield return new WaitForSeconds(0.01f);
		}

		yield return new WaitForSeconds(tiempo);

		scale = 0;
		
		while(scale < 2)
		{
			scale += 0.25f;
			goShield.transform.localScale = new Vector3(scale,scale,scale);
			yield return new WaitForSeconds(0.01f);
		}
		scale = 2;
		
		while(scale > 1)
		{
			scale -= 0.25f;
			goShield.transform.localScale = new Vector3(scale,scale,scale);
			yield return new WaitForSeconds(0.01f);
		}

		goShield.GetComponent<CircleCollider2D>().enabled = true;
		GetComponent<CircleCollider2D>().enabled = true;

		// Apart from Start, this is the only place bTocado is cleared, so a new hit counts only
		// after this cycle ends.
		bTocado = false;

		if(iFase == 2)
		{
			// The first stage-2 cycle only clears the flag; later cycles resume chasing.
			if(bFase2First)
			{

				bFase2First = false;

			}
			else
			{

				bFollow = true;

			}
		}

		if(iFase == 3)
		{
			// Stage 3 reuses the flag: if it is false it is set back to true, otherwise spitting
			// is switched on.
			if(!bFase2First)
			{
				bFase2First = true;
			}
			else
			{
				bEscupir = true;
			}

			// Restarts timed actions three ticks from now, because Acciones stops rescheduling
			// while spitting is off.
			iIntervaloAccion = iContadorTiempo + 3;

			StartCoroutine("AparecerEspada");
		}

	}

	void Attack()
	{

		Vector2 difference = rbRobot.position - rbFisica.position;

		float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
		
		tTransform.rotation = Quaternion.AngleAxis(rotationZ+90, Vector3.forward);

		v2PuntoA = rbFisica.position;
		v2PuntoB = rbRobot.position;
		// The impulse length is fixed at 750. From (0,0) to (3,4) the distance is 5, so the offset
		// (3,4) is multiplied by 150 to give (450,600).
		v2Direccion = (v2PuntoB - v2PuntoA) * (750/Vector2.Distance(v2PuntoA,v2PuntoB));

		rbFisica.AddForce(v2Direccion,ForceMode2D.Impulse);

		rbFisica.AddTorque(20);

	}

	/// <summary>
	/// This parameter hides the field of the same name, so the body passed in is frozen, not the
	/// boss.
	/// </summary>
	IEnumerator DelayPlayer(Rigidbody2D rbFisica)
	{
		
		rbFisica.isKinematic = true;
		yield return new WaitForSeconds(0.3f);
		rbFisica.isKinematic = false;

	}

	IEnumerator AparecerEspada()
	{

		foreach(SpriteRenderer s in goSword.GetComponentsInChildren<SpriteRenderer>())
		{
			s.color = new Color(1,1,1,1);
		}
		
		goSword.SetActive(true);
		// The sword restarts at local (0,29,0), fades in by 0.01 alpha per step, and gets its
		// collider back only once fully opaque.
		goSword.transform.localPosition = new Vector3(0,29,0);

		float fAlpha = 0;

		while(fAlpha < 1)
		{
			foreach(SpriteRenderer s in goSword.GetComponentsInChildren<SpriteRenderer>())
			{
				s.color = new Color(1,1,1,fAlpha);
			}

			yield return new WaitForSeconds(0.01f);

			fAlpha += 0.01f;
		}

		goSword.GetComponent<BoxCollider2D>().enabled = true;
	}

	IEnumerator DestruirEspada()
	{
		AtractSword.SetActive(false);
		// The robot receives Separar before the sword's collider is switched off a moment later.
		rbRobot.gameObject.SendMessage("Separar");
		yield return new WaitForSeconds(0.01f);
		goSword.GetComponent<BoxCollider2D>().enabled = false;

		float fAlpha = 1;
		
		while(fAlpha > 0)
		{
			foreach(SpriteRenderer s in goSword.GetComponentsInChildren<SpriteRenderer>())
			{
				s.color = new Color(1,1,1,fAlpha);
			}
			
			yield return new WaitForSeconds(0.01f);
			
			fAlpha -= 0.01f;
		}

		// AtractSword comes back only after the fade has finished.
		AtractSword.SetActive(true);
		goSword.SetActive(false);


	}

	IEnumerator EmpujarPlayer(int fuerza, bool delay)
	{

		// Robot.delay stays true from the push until one frame after the optional 0.8 s wait.
		Robot.delay = true;
		
		rbRobot.velocity = Vector2.zero;
		rbRobot.angularVelocity = 0;
		// Velocity is cleared first, so the downward impulse of fuerza does not add to existing
		// motion.
		rbRobot.AddForce(new Vector2(0,-fuerza),ForceMode2D.Impulse);
		
		if(delay)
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
		AudioManager.play("BossDisparo");
		ScreenShake.Instance.Shake();

		// Uses the first inactive mini alien of the three; if all three are active, only the sound
		// and shake happen.
		if(!goMiniAlienAttack1.activeSelf)
		{
			StartCoroutine(AbrirBoca());
			goMiniAlienAttack1.SetActive(true);
		}
		else if(!goMiniAlienAttack2.activeSelf)
		{
			StartCoroutine(AbrirBoca());
			goMiniAlienAttack2.SetActive(true);
		}
		else if(!goMiniAlienAttack3.activeSelf)
		{
			StartCoroutine(AbrirBoca());
			goMiniAlienAttack3.SetActive(true);
		}

	}

	IEnumerator Muerte()
	{

		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		goLegs.GetComponent<PolygonCollider2D>().enabled = false;
		goShield.SetActive(false);

		foreach(BoxCollider2D childcoll in gameObject.GetComponentsInChildren<BoxCollider2D>())
		{
			childcoll.enabled = false;
		}

		// Fades the main sprite and every child sprite by 0.01 per step, about 100 steps.
		float a = 1;

		while(a > 0)
		{
			sprSprite.color = new Color(1,1,1,a);
			foreach(SpriteRenderer s in gameObject.GetComponentsInChildren<SpriteRenderer>())
			{
					s.color = new Color(1,1,1,a);
			}
			yield return new WaitForSeconds(0.01f);
			a -= 0.01f;
		}

		// Colour and main collider are restored before the object is switched off, so it returns
		// opaque if it is reactivated.
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		sprSprite.color = Color.white;

		foreach(SpriteRenderer s in gameObject.GetComponentsInChildren<SpriteRenderer>())
		{
			s.color = Color.white;
		}


		yield return null;

		gameObject.SetActive(false);



	}

	IEnumerator EncenderLuz()
	{

		// Raises intensity by 0.01 per step until it reaches 1.5; an intensity already at 1.5 or
		// above is left unchanged.
		while(Luz.intensity < 1.5f)
		{
			Luz.intensity += 0.01f; 
			yield return new WaitForSeconds(0.01f);
		}




		yield return null;
	}
	
	IEnumerator ChangeMusic()
	{
		
		// Lowers the volume to 0.2, then swaps to acMenuMusic at full volume, playing it only when
		// music is enabled.
		while(asMusic.volume > 0.2f)
		{
			asMusic.volume -= 0.01f;
			yield return new WaitForSeconds(0.01f);
			
		}
		
		asMusic.clip = acMenuMusic;
		asMusic.volume = 1;
		
		if(MusicControl.MusicOn)
		{
			asMusic.Play();
		}
		
		yield return null;
	}

}
