/*
 * Drops a row of meteors with one random gap down the screen and recycles it twice. OnEnable hides
 * one of entries 0 to 5 of FilaMeteoritos as the gap and places the row 15 units above the camera.
 * FixedUpdate then moves it down at fVelocidad per second while GameManager.bGame is set.
 */
using UnityEngine;

public class FinalBoss2Filafuego : MonoBehaviour {

    private Rigidbody2D rbFisica;
    private Vector2 v2Direccion,v2Direccion2;
    public float fVelocidad;
    public GameObject[] FilaMeteoritos;
    GameObject goAnterior;
    Transform tTransform;
    Camera cCamara;

    int iContador;

    void OnEnable()
    {
        iContador = 0;

        cCamara = Camera.main;
        tTransform = transform;
        rbFisica = GetComponent<Rigidbody2D>();
        v2Direccion = new Vector2(0, fVelocidad * -1);

        goAnterior = FilaMeteoritos[Random.Range(0, 6)]; goAnterior.SetActive(false);
        
        tTransform.position = new Vector3(tTransform.position.x, cCamara.transform.position.y + 15, 0);
    }
	
	
	void FixedUpdate () {
        if (GameManager.bGame)
        {
            rbFisica.MovePosition(rbFisica.position + v2Direccion * Time.deltaTime);
        }
	}

    void OnBecameInvisible()
    {
        // iContador counts recycles, so after two recycles the row is no longer moved back when it
        // leaves view.
        if (iContador<2)
        {
            Volver();
        }
    }

    void Volver()
    {
        iContador++;

        goAnterior.SetActive(true);
        goAnterior = FilaMeteoritos[Random.Range(0, 6)]; goAnterior.SetActive(false);
         
        if (cCamara != null)
        { 
            tTransform.position = new Vector3(tTransform.position.x, cCamara.transform.position.y + 5.4f, 0); 
        }
    }
}
