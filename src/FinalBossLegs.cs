/*
 * Turns the legs toward the Player-tagged object each frame while the static bDelayLegs flag is
 * false.
 */
using UnityEngine;

public class FinalBossLegs : MonoBehaviour {

    Transform tTransform;
    public Transform tRobot;
	
    public static bool bDelayLegs;

	void Start() {

        tRobot = GameObject.FindWithTag("Player").transform;
        tTransform = transform;

        bDelayLegs = false;
	}
	
	void Update() {
        if (bDelayLegs==false)
        {
            Vector3 dir = tRobot.position - tTransform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // The +90 offset aims the local down axis at the player. A player straight to the
            // right gives angle 0 and a target of 90 degrees.
            tTransform.rotation = Quaternion.Slerp(tTransform.localRotation, Quaternion.AngleAxis(angle + 90f, Vector3.forward), Time.deltaTime * 3);
        }
	}
}
