/*
 * Moves this body at a fixed velocity of (fDireccionx, fDirecciony) units per second while
 * GameManager.bGame is true. It stops for good once it enters a trigger tagged "StopMoon". At
 * start it makes two marker transforms children of the camera and places them on the top and
 * bottom edges of the view.
 */
using UnityEngine;

public class MoveMoon : MonoBehaviour {


    Rigidbody2D rbFisica;

    Vector2 v2Direccion;

    public float fDirecciony;
    public float fDireccionx;

    public Transform tTopPosition;
    public Transform tBottomPosition;

    public Transform tMainCamera;

	// Use this for initialization
	void Start () {
        rbFisica = GetComponent<Rigidbody2D>();
        v2Direccion = new Vector2(fDireccionx, fDirecciony);

        tTopPosition.parent = tMainCamera;
        tBottomPosition.parent = tMainCamera;

        // orthographicSize is half the view height, so plus and minus that value fall on the top
        // and bottom edges.
        tTopPosition.localPosition = new Vector3(0f , Camera.main.orthographicSize  , 0f);
        tBottomPosition.localPosition = new Vector3(0f , Camera.main.orthographicSize * -1 , 0f);


	}	
    void FixedUpdate()
    {
        if (GameManager.bGame)
        {
            rbFisica.MovePosition(rbFisica.position + v2Direccion * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "StopMoon")
        {
            // Turning the component off ends the FixedUpdate movement.
            enabled = false;
        }
    }
}
