/*
 * Moves a shield up and down while the game runs. When a robot or meteor hits it, the shield
 * pushes that body away and plays a grow-and-shrink animation. bTouchingShield stays set during
 * the animation and blocks further pushes, while each new hit restarts the animation.
 * PoderShieldRobot lets other code trigger the same animation and also sets Robot.delay for 0.3
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class ShieldOvni : MonoBehaviour
{
	public float fEscalaFinal;
	bool bTouchingShield;
	float fDistancia;
	float fFactor;
	public float fFuerza;
	Rigidbody2D rbFisica;
	float fEscalaInicial;
	Vector2 v2Direccion;
	/// <summary>
	/// i starts at 0, so the first running step flips the direction at once; after that it flips
	/// about every 40 steps.
	/// </summary>
	float i;

	void Start()
	{
		fEscalaInicial = transform.localScale.x;
		bTouchingShield = false;
		rbFisica = this.GetComponent<Rigidbody2D> ();
		v2Direccion = new Vector2(0f, Random.Range(-0.2f, 0.2f));
	}

	void FixedUpdate()
	{
		if(GameManager.bGame)
		{
			rbFisica.MovePosition (rbFisica.position + v2Direccion * Time.deltaTime);

			i -= 0.01f;
			if(i <= 0)
			{
				i = 0.4f;
				v2Direccion = v2Direccion * -1;
			}
		}
	}

	//Colisión
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.transform.tag == "RobotFriend" || col.transform.tag == "Meteorito")
		{
			Impulso (col.gameObject.GetComponent<Rigidbody2D> (), col.transform);
			// The push comes before the animation starts, since the animation sets the flag that
			// Impulso checks.
			PoderShield ();
		}
		else if(col.transform.tag == "MeteoritoFollow")
		{
			Impulso (col.gameObject.GetComponent<Rigidbody2D> (), col.transform);
			col.gameObject.SendMessage ("DejarDeSeguir");
			PoderShield ();
		}
	}

	public void Impulso(Rigidbody2D rbCol, Transform tCol)
	{
		if(!bTouchingShield)
		{
			fDistancia = Vector2.Distance (tCol.position, transform.position);
			// Dividing by the distance cancels the offset's length, so the impulse always has
			// magnitude fFuerza. For example, fFuerza 10 at distance 2 gives factor 5 times a
			// length-2 offset.
			fFactor = fFuerza / fDistancia;
			// Velocity is cleared first, so the push replaces the body's motion instead of adding
			// to it.
			rbCol.velocity = Vector2.zero;
			rbCol.AddForce((tCol.position - transform.position) * fFactor, ForceMode2D.Impulse);
		}
	}

	public void PoderShieldRobot()
	{
		StopCoroutine ("ProtecionShield");
		StartCoroutine ("ProtecionShield");
		StartCoroutine ("DelayRobot");
	}

	void PoderShield()
	{
		// Stopping by name before starting restarts the animation from the initial scale instead
		// of running two copies at once.
		StopCoroutine ("ProtecionShield");
		StartCoroutine ("ProtecionShield");
	}

	//Método para la protección
	IEnumerator ProtecionShield()
	{
		bTouchingShield = true;

		var i = fEscalaInicial;
		// Scale moves in 0.25 steps, one per 0.01 second wait. From 1 to 2 it goes 1, 1.25, 1.5,
		// 1.75, 2 and then back down to 1.
		while(i <= fEscalaFinal)
		{
			transform.localScale = new Vector3 (i, i, i);
			i += 0.25f;
			yield return new WaitForSeconds(0.01f);
		}
		i = fEscalaFinal;
		while(i >= fEscalaInicial)
		{
			transform.localScale = new Vector3 (i, i, i);
			i -= 0.25f;
			yield return new WaitForSeconds(0.01f);
		}

		bTouchingShield = false;
	}

	IEnumerator DelayRobot()
	{
		Robot.delay = true;
		yield return new WaitForSeconds(0.3f);
		Robot.delay = false;
	}
}
