/*
 * Trigger zones that move the play bounds or camera on their first entry, according to their
 * GameObject name. On every entry by any collider, the zones named Teleporter_A or Teleporter_B
 * also pause the boss leg tracking for 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class FinalBossRound2TeleportAI : MonoBehaviour {

    public Transform goBottom;
    public Transform goTop;
    public Transform goCamera;

    bool bFirst;

    void Start()
    {
        bFirst = true;
    }

	void OnTriggerEnter2D (Collider2D coll) {
        // bFirst makes the moves happen once per object. C sets bottom and top to y -15 and -4.3,
        // and D sets them to 1.2 and 12. A puts the camera 4 below this trigger and E puts it 4.6
        // above.
        if (bFirst)
        {
            bFirst = false;
            if (gameObject.name=="Teleporter_C")
            {
                goBottom.position = new Vector3(0, -15f, 0);
                goTop.position= new Vector3(0, -4.3f, 0);
            }

            if (gameObject.name == "Teleporter_A")
            {
                goCamera.position= new Vector3(goCamera.position.x, transform.position.y-4, goCamera.position.z);
            }

            if (gameObject.name == "Teleporter_D")
            {
                goTop.position = new Vector3(0, 12, 0);
                goBottom.position = new Vector3(0,1.2f, 0);
            }
            if (gameObject.name == "Teleporter_E")
            {
                goCamera.position = new Vector3(goCamera.position.x,transform.position.y+4.6f, goCamera.position.z);
            }
        }
        if (gameObject.name == "Teleporter_A" || gameObject.name == "Teleporter_B")
        {
            FinalBossLegs.bDelayLegs = true;
            StartCoroutine(Espera());
        }
	}

    IEnumerator Espera()
    {
        yield return new WaitForSeconds(0.8f);
        FinalBossLegs.bDelayLegs = false;
    }
}
