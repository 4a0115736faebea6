/*
 * Spins this object's body with torque fuerza once on start and again on each mouse press on it.
 */
using UnityEngine;

public class RobotMenu : MonoBehaviour {


	public int fuerza;

	private Rigidbody2D rbFisica;

	// Use this for initialization
	void Start () {
		rbFisica = GetComponent<Rigidbody2D>();
		Empujon();

	}

	void OnMouseDown()
	{

		Empujon();

	}
	
	public void Empujon()
	{

		rbFisica.AddTorque(fuerza);

	}
}
