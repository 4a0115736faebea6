/*
 * Hides the shields button at start. When the player enters, the trigger switches itself off,
 * freezes the robot's body, swaps the arrows for the tap prompt and shows the button. OnClick
 * releases the robot and calls Robot.Instancia.Empujon.
 */
using UnityEngine;

public class LearnShield : MonoBehaviour {

	public GameObject goRobot;
	public GameObject goArrow1;
	public GameObject goArrow2;
	public GameObject goTap;

	public GameObject ShieldsBoton;

	// Use this for initialization
	void Start () {
	
		ShieldsBoton.SetActive(false);

	}

	void OnTriggerEnter2D(Collider2D col)
	{

		if(col.tag == "Player")
		{

			GetComponent<BoxCollider2D>().enabled = false;
			goRobot.GetComponent<Rigidbody2D>().isKinematic = true;
			goArrow1.SetActive(false);
			goArrow2.SetActive(false);
			goTap.SetActive(true);

			ShieldsBoton.SetActive(true);
		}



	}

	public void OnClick()
	{

		goRobot.GetComponent<Rigidbody2D>().isKinematic = false;
		goTap.SetActive(false);

		Robot.Instancia.Empujon();
	}
}
