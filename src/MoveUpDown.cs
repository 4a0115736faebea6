/*
 * While the game runs, moves the rigidbody at (fDireccionx, fDirecciony) units per second. It
 * reverses direction each time a countdown from fTiempoGiro runs out.
 */
using UnityEngine;

public class MoveUpDown : MonoBehaviour {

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
    void FixedUpdate () {
        if (GameManager.bGame)
        {
            rbFisica.MovePosition(rbFisica.position + v2Direccion * Time.deltaTime);

            // The countdown drops 0.01 per physics step rather than by elapsed time. With
            // fTiempoGiro 1, the direction reverses about every 100 steps.
            i -= 0.01f;
            if (i <= 0)
            {
                i = fTiempoGiro;
                v2Direccion = v2Direccion * -1;
            }

        }

    }
}
