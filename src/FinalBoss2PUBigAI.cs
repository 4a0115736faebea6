/*
 * Calls PlayArea.Refresh the first time an object tagged Player enters the trigger; bTriggered
 * blocks later entries.
 */
using UnityEngine;

public class FinalBoss2PUBigAI : MonoBehaviour {

    public Transform goBottom;
    public float fPos;

    bool bTriggered;

	void Start () {
        bTriggered = false;
	}
	
	
	void OnTriggerEnter2D (Collider2D coll) {
	    if (coll.tag=="Player" && !bTriggered)
        {
            bTriggered = true;
            PlayArea.Refresh();
        }
	
	}

}
