/*
 * Drops a meteor from just above the view to below its bottom edge at random horizontal positions,
 * first after a random 0 to 3 second delay. While the game runs, leaving the view or PlayArea
 * relaunches it with its collider off until it is visible again. Otherwise it deactivates.
 */
using UnityEngine;
using System.Collections;

public class MeteoritoDown : MonoBehaviour {

    private Rigidbody2D rbFisica;
    private Vector2 v2Direccion;
    private Vector2 v2PuntoA;
    private Vector2 v2PuntoB;
    public float fVelocidad;
    private CircleCollider2D ccCollider;
    private float fFactor;

    private float fAltura;

    public Camera cCamara;
    private Vector3 v3Pantalla;
    // Use this for initialization
    void Start()
    {
        // Parks the meteor at PlayArea.Top until Empezar launches it.
        transform.position = new Vector3(0, PlayArea.Top, 0);
        // The drop length is the full view height plus 2.
        fAltura = cCamara.orthographicSize * 2 + 2;
        ccCollider = gameObject.GetComponent<CircleCollider2D>();
        rbFisica = GetComponent<Rigidbody2D>();
        StartCoroutine(Empezar());
    }

    void OnBecameInvisible()
    {
        if (GameManager.bGame)
        {
            ccCollider.enabled = false;
            Volver();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // There is no margin below, so any position under PlayArea.Bottom recycles at once.
        if (transform.position.x > PlayArea.Right + 2 || transform.position.x < PlayArea.Left - 2 || transform.position.y > PlayArea.Top + 2 || transform.position.y < PlayArea.Bottom)
        {
            if (GameManager.bGame)
            {
                ccCollider.enabled = false;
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
    public IEnumerator Empezar()
    {
        yield return new WaitForSeconds(Random.Range(0.0f, 3.0f));
        Volver();
    }

    public void Volver()
    {
        if (cCamara != null)
        {
            v3Pantalla = cCamara.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 10)) + new Vector3(1, 1, 0);
        }
        v2PuntoA = new Vector2(Random.Range(v3Pantalla.x * -1.0f, v3Pantalla.x), v3Pantalla.y + 1);
        v2PuntoB = new Vector2(Random.Range(v3Pantalla.x * -1.0f, v3Pantalla.x), v3Pantalla.y - fAltura);
            

        rbFisica.position = v2PuntoA;

        v2Direccion = v2PuntoB - v2PuntoA;
        // Gives an impulse of size fVelocidad whatever the drop length.
        fFactor = fVelocidad / Vector2.Distance(v2PuntoA, v2PuntoB);

        // Clears the old motion so the new impulse doesn't add to it.
        rbFisica.angularVelocity = 0;
        rbFisica.velocity = Vector2.zero;
        rbFisica.AddForce(v2Direccion * fFactor, ForceMode2D.Impulse);
        rbFisica.AddTorque(20);
    }
}
