/*
 * Sends a meteor across the view on a random path and recycles it. Volver picks one of four
 * directions, places the rigidbody at the start point and gives it an impulse of size fVelocidad
 * toward the end point. While the game runs, turning invisible or leaving PlayArea relaunches the
 * meteor with its collider off until it is visible again. Otherwise the meteor deactivates.
 */
using UnityEngine;

public class Meteorito : MonoBehaviour {

    private Rigidbody2D rbFisica;
    private Vector2 v2Direccion;
    private Vector2 v2PuntoA;
    private Vector2 v2PuntoB;
    public float fVelocidad;
    private CircleCollider2D ccCollider;
    
    private float fAltura;
    private float fFactor;
    private Vector3 v3Pantalla;
    public Camera cCamara;

    public void Volver()
    {
        if (cCamara != null)
        {
            // This is the screen's top-right corner in world space at depth 10, padded by 1 unit.
            // Without a camera, the last stored value is reused.
            v3Pantalla = cCamara.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 10)) + new Vector3(1, 1, 0);
        }
        // The integer Range excludes 4, so cases 0 to 3 are equally likely: left to right, right
        // to left, top to bottom and bottom to top. Vertical positions span fAltura down from the
        // top edge.
        switch (Random.Range(0, 4))
        {
            case 0:
                v2PuntoA = new Vector2(v3Pantalla.x * -1, Random.Range(v3Pantalla.y - fAltura, v3Pantalla.y));
                v2PuntoB = new Vector2(v3Pantalla.x, Random.Range(v3Pantalla.y - fAltura, v3Pantalla.y));
                break;
            case 1:
                v2PuntoA = new Vector2(v3Pantalla.x, Random.Range(v3Pantalla.y - fAltura, v3Pantalla.y));
                v2PuntoB = new Vector2(v3Pantalla.x * -1, Random.Range(v3Pantalla.y - fAltura, v3Pantalla.y));
                break;
            case 2:
                v2PuntoA = new Vector2(Random.Range(v3Pantalla.x * -1, v3Pantalla.x), v3Pantalla.y);
                v2PuntoB = new Vector2(Random.Range(v3Pantalla.x * -1, v3Pantalla.x), v3Pantalla.y - fAltura);
                break;
            case 3:
                v2PuntoA = new Vector2(Random.Range(v3Pantalla.x * -1, v3Pantalla.x), v3Pantalla.y - fAltura);
                v2PuntoB = new Vector2(Random.Range(v3Pantalla.x * -1, v3Pantalla.x), v3Pantalla.y);
                break;
        }


        rbFisica.position = v2PuntoA;

        v2Direccion = v2PuntoB - v2PuntoA;
        // Scaling by fVelocidad over the path length makes the impulse size fVelocidad for any
        // path. For example, a 20-unit path with fVelocidad 5 gives a factor of 0.25.
        fFactor = fVelocidad / Vector2.Distance(v2PuntoA, v2PuntoB);

        rbFisica.angularVelocity = 0;
        rbFisica.velocity = Vector2.zero;
        rbFisica.AddForce(v2Direccion * fFactor, ForceMode2D.Impulse);
        rbFisica.AddTorque(20);
    }
    void OnEnable()
    {
        // The path span is the full view height plus 8, so paths reach below the view's bottom
        // edge.
        fAltura = Camera.main.orthographicSize * 2 + 8;
        ccCollider = gameObject.GetComponent<CircleCollider2D>();
        rbFisica = GetComponent<Rigidbody2D>();
        Volver();
    }
    void OnBecameInvisible()
    {
        if (GameManager.bGame)
        {
            // The collider stays off until OnBecameVisible, so the relaunched meteor can't hit
            // anything while off-screen.
            ccCollider.enabled = false;
            rbFisica.angularVelocity = 0;
            rbFisica.velocity = Vector2.zero;
            Volver();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // A backup recycle for meteors that leave the play area without going invisible. Below,
        // the margin is the paths' span fAltura, since bottom-up and side paths start below the
        // screen.
        if (transform.position.x > PlayArea.Right + 2 || transform.position.x < PlayArea.Left - 2 || transform.position.y > PlayArea.Top + 2 || transform.position.y < PlayArea.Bottom - fAltura)
        {
            if (GameManager.bGame)
            {
                ccCollider.enabled = false;
                rbFisica.angularVelocity = 0;
                rbFisica.velocity = Vector2.zero;
                Volver();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
    void OnBecameVisible()
    {
        ccCollider.enabled = true;
    }
}
