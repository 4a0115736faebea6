/*
 * Orbits around a target at iSpeed degrees per second about the z axis, like RotateAround but with
 * no check on game state, so it turns even outside play.
 */
using UnityEngine;

public class RotateAroundNoGame : MonoBehaviour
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
        if (seguir)
        {
            transform.RotateAround(tTarget.position, Vector3.forward, iSpeed * Time.deltaTime);
        }
        else
        {
            transform.RotateAround(v3Pos, Vector3.forward, iSpeed * Time.deltaTime);
        }
    }
}
