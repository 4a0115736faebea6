/*
 * Creates a debris object at a given point at most once per second. It passes the object the
 * collision's relative velocity and this object's sprite.
 */
using UnityEngine;

public class MeteoritoDebris : MonoBehaviour {


    public GameObject goDebris;

    float fTimeDebris;

    public Sprite spSprite;

	// Use this for initialization
	void Start () {
        fTimeDebris = Time.time;
	}
	
	public void Create (Vector3 PosFinal, Collision2D col) {
        // fTimeDebris holds the earliest time of the next spawn. For example, a spawn at 5.0
        // blocks further calls until after 6.0.
        if (fTimeDebris < Time.time)
        {

            fTimeDebris = Time.time + 1f;

            GameObject go = Instantiate(goDebris, PosFinal, Quaternion.identity);

            go.GetComponent<Debris> ().Initiate (col.relativeVelocity, spSprite);

        }
	}
}
