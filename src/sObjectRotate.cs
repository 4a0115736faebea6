/*
 * Spins the rigidbody by speed degrees on each physics step.
 */
using UnityEngine;

public class sObjectRotate : MonoBehaviour {

	public float speed;

	void FixedUpdate () {
		GetComponent<Rigidbody2D>().MoveRotation(GetComponent<Rigidbody2D>().rotation + speed);
	}
}
