/*
 * Each time an object tagged Player enters the trigger, sets the linked AddTurbo's fForce to 3
 * after 0.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class FinalBoss2TurboAI : MonoBehaviour {

    public AddTurbo sTurbo;
	
	void OnTriggerEnter2D (Collider2D coll) {
	    if (coll.tag=="Player")
        {
            StartCoroutine(Espera());
        }
	}

    IEnumerator Espera()
    {
        yield return new WaitForSeconds(0.4f);

        sTurbo.fForce = 3;
    }

}
