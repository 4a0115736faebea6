/*
 * Each collision briefly stretches the object sideways and sets Robot.delay for 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class Flubber : MonoBehaviour {

	private Vector3 v3EscalaFinal;
	private Vector3 escala;

	void Start(){
		escala = transform.localScale;
		// Stores the resting scale once so every stretch returns to the same size.
		v3EscalaFinal = escala + new Vector3(.3f,0,0);
	}

	void OnCollisionEnter2D(Collision2D col){
		FlubberRebote();
	}

	void FlubberRebote(){
		StartCoroutine(FlubberEscala());
		StartCoroutine(DelayRobot());
	}

	IEnumerator FlubberEscala(){
		// Stretches x by 0.3 for 0.2 seconds, then restores the stored scale.
		transform.localScale = v3EscalaFinal;
		yield return new WaitForSeconds(.2f);
		transform.localScale = escala;
	}

	IEnumerator DelayRobot(){
		Robot.delay = true;
		yield return new WaitForSeconds(.3f);
		Robot.delay = false;
	}

}
