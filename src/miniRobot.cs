using UnityEngine;
using System.Collections;

/// <summary>
/// A mini robot that pulls arm colliders toward itself while they touch it, and reports when it
/// reaches the Moon or leaves the screen.
/// </summary>
public class miniRobot : MonoBehaviour {

	public float fFuerza;
	private float fFuerzaLegs;
	private Transform tTransform;
	private Rigidbody2D rbFisica;
	public bool connected;
	private BoxCollider2D bxBoxCollider;
	public GameObject goBrazoConectado;
	private bool bSaved;

	public delegate void MiniRobot();
	public static event MiniRobot RobotScores;
	//Evento y delegate que avisa cuando el robot salio de pantalla,
	//el GameManager escucha el evento y este llama a la funcion que muestra el Game Over
	public static event MiniRobot GameOverMiniRobot;


	void Awake(){
		bSaved = false;
		connected = false;
		bxBoxCollider = gameObject.GetComponent<BoxCollider2D> ();
		rbFisica = GetComponent<Rigidbody2D> ();
		tTransform = transform;
		// This is copied once in Awake, so the leg pull equals fFuerza as set in the Inspector,
		// and later changes to fFuerza don't reach it.
		fFuerzaLegs = fFuerza;
	}
	
	void OnTriggerStay2D(Collider2D coll){
		if(coll.tag == "Arms"){

			Vector3 vectorDistancia = tTransform.position - coll.transform.position;

			//Si esta tocando una pierna el robot se sentira atraido con mucha mas fuerza
			//De esta forma logramos que el robot se acerque a las partes del cuerpo que lo atraen
			if(coll.name == "RightLeg" || coll.name == "LeftLeg"){
				// The force goes on the arm's rigidbody, not on this robot, and points from the
				// arm to the robot. It is scaled by fixedDeltaTime because this runs once per
				// physics step.
				coll.attachedRigidbody.AddForce((vectorDistancia.normalized * fFuerzaLegs * Time.fixedDeltaTime));
			}
			else{
				coll.attachedRigidbody.AddForce((vectorDistancia.normalized * fFuerza * Time.fixedDeltaTime));
			}
		}
	}


	public void Conectar(GameObject goBrazo){
		connected = true;
		goBrazoConectado = goBrazo;
		//Agranda el tamaño del collider del robot para que se acerque una vez pegado
		bxBoxCollider.size = new Vector2(0.7f, 0.7f);
	}

	public void Desconectar(){
		connected = false;
		goBrazoConectado = null;
		//Reduce el tamaño del collider del robot luego de separarse del brazo
		bxBoxCollider.size = new Vector2(0.3f, 0.3f);
	}

	void OnCollisionEnter2D(Collision2D coll){
		if(coll.transform.tag == "Moon"){

			//Desactivar los scripts y colliders del robot, donde solo se queda quieto al lado de la luna
			//hasta que la nave vuelva a desaparecer
			bSaved = true;
			//Si estaba pegado a algun brazo, le avisa que debe desconectarse
			if(connected){
				goBrazoConectado.SendMessage("SepararArmsMoon");
				connected = false;
				goBrazoConectado = null;
			}
			GetComponent<CircleCollider2D>().enabled = false;
            rbFisica.isKinematic = true;
            bxBoxCollider.enabled = false;
			//Empieza MiniRobot Salvado
			tTransform.parent = coll.transform;
			StartCoroutine(Saved());

			// This is invoked with no null check, so a listener (GameManager) must be subscribed
			// before any robot touches the Moon.
			RobotScores();
		}
	}

	/// <summary>
	/// The scale goes from 1 to 3 and back in 0.1 steps, about 20 waits each way. Each wait lasts
	/// at least one frame.
	/// </summary>
	IEnumerator Saved(){
		AudioMiniRobots.play("MiniRobotSaved");
		float i = 1;
		//Sube la escala del MiniRobot para destacarlo
		while( i < 3){
			tTransform.localScale = new Vector3(i,i,0);
			i += 0.1f;
			yield return new WaitForSeconds(0.01f);
		}
		//Baja la escala del MiniRobot
		while( i >= 1){
			tTransform.localScale = new Vector3(i,i,0);
			i -= 0.1f;
			yield return new WaitForSeconds(0.01f);
		}

		//Le cambia la capa al MiniRobot así queda detras de la luna
		gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
		// This removes only this script. The sprite stays on the Moon as its child.
		Destroy(this);
	}

	void OnBecameInvisible(){
		PlayArea.Refresh();
		// The 0.2 margin lets a robot slip slightly past the top or bottom before it counts as
		// lost. The sides have no margin.
		if(tTransform.position.y > PlayArea.Top + .2f || tTransform.position.y < PlayArea.Bottom - .2f ||
		   tTransform.position.x > PlayArea.Right || tTransform.position.x < PlayArea.Left){

			CheckRobot();
		}
	}

	void CheckRobot(){
		// Saved or carried robots never end the game. Only an object named exactly "miniRobot"
		// raises game over; others are just hidden.
		if(GameManager.bGame && !bSaved && !connected ){
			if(GameOverMiniRobot != null && gameObject.name == "miniRobot"){
				AudioManager.play("MuerteMiniRobot");
				GameOverMiniRobot();
			}
			gameObject.SetActive(false);
		}
	}
}
