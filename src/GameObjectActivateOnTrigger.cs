/*
 * Switches on goActivate when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class GameObjectActivateOnTrigger : MonoBehaviour {

	public GameObject goActivate;

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag == "Player")
		{
			goActivate.SetActive(true);
		}
	}

}
