/*
 * On contact with the Player, grows the shield to fEscalaFinal, holds it half a second and shrinks
 * it back to 1. It also sets Robot.delay for 0.3 seconds. Contacts during the animation are
 * ignored.
 */
using UnityEngine;
using System.Collections;

public class ShieldOvniBouncy : MonoBehaviour 
{
	public float fEscalaFinal;
	bool bTouchingShield;

	void Start()
	{
		bTouchingShield = false;
	}

	//Colisión
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.transform.tag == "Player")
		{
			if(!bTouchingShield)
			{
				PoderShield ();
			}
		}
	}

	void PoderShield()
	{
		StartCoroutine (ProtecionShield());
		StartCoroutine (DelayRobot());
	}

	//Método para la protección
	IEnumerator ProtecionShield()
	{
		bTouchingShield = true;
		var i = 1f;
		// Scale is raised before it is applied, so from 1 to 2 it shows 1.25, 1.5, 1.75 and 2,
		// then 1.75 down to 1.
		while(i < fEscalaFinal)
		{
			i += 0.25f;
			transform.localScale = new Vector3 (i, i, i);
			yield return new WaitForSeconds(0.01f);
		}

		yield return new WaitForSeconds (0.5f);

		i = fEscalaFinal;
		while(i > 1f)
		{
			i -= 0.25f;
			transform.localScale = new Vector3 (i, i, i);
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
