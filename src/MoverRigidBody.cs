/*
 * Moves the body by the fixed offset (speedX, speedY) on each physics step, but only while
 * GameManager.bGame is true.
 */
using UnityEngine;

public class MoverRigidBody : MonoBehaviour
{
	Rigidbody2D rbFisica;
	Vector2 speed;
	public float speedX;
	public float speedY;
	void Start ()
	{
        speed = new Vector2(speedX, speedY);
		rbFisica = GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate ()
	{
		if (GameManager.bGame) {
            rbFisica.MovePosition(rbFisica.position + speed);
		}
	}


   
}
