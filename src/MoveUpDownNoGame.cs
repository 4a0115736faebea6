/*
 * Moves the rigidbody back and forth at (fDireccionx, fDirecciony) units per second whatever the
 * game state. It reverses direction each time a countdown from fTiempoGiro runs out.
 */
using UnityEngine;

public class MoveUpDownNoGame : MonoBehaviour {

    private Rigidbody2D rbFisica;
    private Vector2 v2Direccion;
    private Vector2 v2Direccion2;

    public float fDirecciony;
    public float fDireccionx;
    public float fTiempoGiro;

    private float i;
    // Use this for initialization
    void OnEnable()
    {
        rbFisica = GetComponent<Rigidbody2D>();
        
        v2Direccion = new Vector2(fDireccionx, fDirecciony);
        i = fTiempoGiro;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
            rbFisica.MovePosition(rbFisica.position + v2Direccion * Time.deltaTime);

            // Counts physics steps at 0.01 each, so fTiempoGiro 0.5 gives about 50 steps per leg.
            i -= 0.01f;
            if (i <= 0)
            {
                i = fTiempoGiro;
                v2Direccion = v2Direccion * -1;
            }


    }
}
