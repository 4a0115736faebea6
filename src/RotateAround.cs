/*
 * Orbits this object around a target at iSpeed degrees per second about the z axis, only while a
 * game is running; seguir chooses the target's live position or where it was at Start.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour
{
    public Transform tTarget;
    public int iSpeed;
    public bool seguir;
    private Vector3 v3Pos;

    void Start()
    {
        v3Pos = tTarget.position;
    }

    void Update()
    {
        if (GameManager.bGame)
        {
            if (seguir)
            {
                transform.RotateAround(tTarget.position, Vector3.forward, iSpeed * Time.deltaTime);
            }
            else
            {
                // Uses the position captured at Start, so the pivot stays put if the target later
                // moves.
                transform.RotateAround(v3Pos, Vector3.forward, iSpeed * Time.deltaTime);
            }
        }
    }
}
