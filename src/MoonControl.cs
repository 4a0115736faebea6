/*
 * While a collider tagged Arms stays inside this trigger, pushes its rigidbody toward this object.
 * The force is fFuerza scaled by the fixed time step and does not depend on distance.
 */
using UnityEngine;

public class MoonControl : MonoBehaviour {

    public float fFuerza;

    private Transform tTransform;

    void OnEnable()
    {
        tTransform = transform;
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.tag == "Arms")
        {
            Vector3 dir = tTransform.position - coll.transform.position;
            coll.attachedRigidbody.AddForce(dir.normalized * fFuerza * Time.fixedDeltaTime);
        }
    }
}
