/*
 * Sweeps a spike wall along x, out to the x of tFinalPosition and back to where it started, by
 * stepping its Rigidbody2D once per 0.01-second wait inside a coroutine. fRight chooses whether
 * the outward leg goes toward larger or smaller x. When a Shield-tagged collider enters this
 * trigger, each active object tagged MoveSpikes is sent Girar. Girar swaps the normal sweep for a
 * fast retraction at six times the step. After that it waits 1.5 seconds and starts the sweep
 * again.
 */
using UnityEngine;
using System.Collections;

public class MoveWallSpikes : MonoBehaviour {

	//cogemos la posicion final que tiene el objeto final
	//le pasamos la posicion inicial
	public Transform tFinalPosition;
	float fFinalPosition;
	float fInitialPosition;
	Rigidbody2D rbFisica;
	Vector2 v2Direccion;
	public float fVelocidad;//velocidad a la que se moveran

	public bool fRight;

	void OnEnable() {
		rbFisica=GetComponent<Rigidbody2D>();
		fInitialPosition = rbFisica.position.x;
		// Each step moves fVelocidad/1000 units. For example, fVelocidad 20 gives 0.02 units per
		// step, and the fast retraction moves 0.12 units per step.
		v2Direccion = new Vector2(fVelocidad/1000,0);

		fFinalPosition=tFinalPosition.position.x;

		StartCoroutine("MoveSpikes");


	}
	
	IEnumerator MoveSpikes() {

		if(fRight){ //mov max pisando RIGHT
			while (rbFisica.position.x < fFinalPosition) { 
				rbFisica.MovePosition(rbFisica.position + v2Direccion);
				yield return new WaitForSeconds(0.01f);
			}
			while (rbFisica.position.x > fInitialPosition) {
				rbFisica.MovePosition(rbFisica.position - v2Direccion);
				yield return new WaitForSeconds(0.01f);
			}
		
		}else{//mov max pisando LEFT
			while (rbFisica.position.x > fFinalPosition) { 
				rbFisica.MovePosition(rbFisica.position - v2Direccion);
				yield return new WaitForSeconds(0.01f);
			}
			while (rbFisica.position.x < fInitialPosition) {
				rbFisica.MovePosition(rbFisica.position + v2Direccion);
				yield return new WaitForSeconds(0.01f);
			}
		}

		yield return null;
		// After one out-and-back cycle the coroutine starts itself again by name. Starting it by
		// string is what lets Girar stop it with StopCoroutine("MoveSpikes").
		StartCoroutine("MoveSpikes");
	}

	IEnumerator QuicklyMoveSpikes() {
		if (fRight) { //mov max derecha a 0
			while (rbFisica.position.x > fInitialPosition) {
				rbFisica.MovePosition(rbFisica.position - v2Direccion * 6);
				yield return new WaitForSeconds (0.01f);
			}
		} else { //mov max izq a 0
			while (rbFisica.position.x < fInitialPosition) {
				rbFisica.MovePosition(rbFisica.position + v2Direccion * 6);
				yield return new WaitForSeconds (0.01f);
			}
		}
		yield return new WaitForSeconds (1.5f);
		StartCoroutine ("MoveSpikes");
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "Shield") {
			// The message goes to every tagged spike wall, not just this one, so they all retract
			// together.
			GameObject[] spikes = GameObject.FindGameObjectsWithTag("MoveSpikes");
			foreach (GameObject spike in spikes) {
				spike.SendMessage ("Girar");
			}
		}
	}

	void Girar(){
		StopCoroutine ("MoveSpikes");
		// Stopping any retraction already running first keeps two retractions from stepping the
		// body at once.
		StopCoroutine ("QuicklyMoveSpikes");
		StartCoroutine ("QuicklyMoveSpikes");
	}
}
