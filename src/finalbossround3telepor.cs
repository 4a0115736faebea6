/*
 * Handles two teleporters told apart by GameObject name. On its first trigger entry, Teleporter_A
 * turns on boss chasing and destroys the meteorite, while Teleporter_E enables spitting, shows the
 * sword, schedules the boss's next action and destroys goSmall. Both then shrink away and destroy
 * themselves, and after 5 s goSmall is activated if it still exists.
 */
using UnityEngine;
using System.Collections;

public class finalbossround3telepor : MonoBehaviour {

	private bool bFirst;

	public GameObject goMeteorito;
	public GameObject goSmall;

	private Transform tTransform;

	public FinalBossRound3Control sBoss;

	public GameObject goSword;

	// Use this for initialization
	void Start () {

		tTransform = transform;

		bFirst = true;
	
	}

	void OnTriggerEnter2D(Collider2D coll)
	{

		// bFirst limits each teleporter to its first entry; no tag is checked, so any collider
		// triggers it.
		if(bFirst)
		{
			if(gameObject.name == "Teleporter_A")
			{

				bFirst = false;

				FinalBossRound3Control.bFollow = true;

				Destroy(goMeteorito);

				StartCoroutine("Disapear");
				StartCoroutine("WaitToSmall");

			}

			if(gameObject.name == "Teleporter_E")
			{

				FinalBossRound3Control.bEscupir = true;

				goSword.SetActive(true);

				// Puts the boss's next timed action two ticks ahead, because Acciones acts only on
				// an exact match.
				sBoss.iIntervaloAccion = sBoss.iContadorTiempo + 2;

				bFirst = false;

				if(goSmall != null)
				{
					Destroy(goSmall);
				}

				StartCoroutine("Disapear");
				StartCoroutine("WaitToSmall");
			}
		}



	}

	private IEnumerator WaitToSmall()
	{
		yield return new WaitForSeconds(5);

		// Teleporter_E destroys goSmall, hence the null check.
		if(goSmall != null)
		{
			goSmall.SetActive(true);
		}

	}

	private IEnumerator Disapear()
	{

		yield return new WaitForSeconds(1f);

		GetComponent<BoxCollider2D>().enabled = false;

		float scale = 1;

		// Scale drops by 0.07 per step while it is not below 0, which is 15 steps ending at 0.02;
		// the object is destroyed 4 s later.
		while(scale >= 0)
		{
			tTransform.localScale = new Vector3(scale,scale,scale);
			scale -= 0.07f;
			yield return new WaitForSeconds(0.01f);
		}

		yield return new WaitForSeconds(4f);

		Destroy(gameObject);

	}

}
