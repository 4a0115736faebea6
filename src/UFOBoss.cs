/*
 * Slides an object onto the screen edge when it is enabled. OnEnable picks a stopping coordinate
 * from the camera for the chosen direction. IrAPosicion then moves the body by a fixed speed per
 * frame until it passes that coordinate.
 */
using UnityEngine;
using System.Collections;

public class UFOBoss : MonoBehaviour
{
    public float moveHorizontal, moveVertical;
    private Vector2 v2Speed;
    private float PosicionFinal;
    public string direccion;

    private void OnEnable()
    {
        // The top-right screen corner in world space. Its x is the right edge, and negating it
        // gives the left edge when the camera is centred at x 0.
        Vector3 cameraAux = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 10));
        switch (direccion)
        {
            case "x1":
                PosicionFinal = cameraAux.x * -1f + 0.3f;
                break;
            case "x":
                PosicionFinal = cameraAux.x - 0.3f;
                break;
            case "y":
                // 0.3 above the bottom edge when the camera is centred at y 0. With
                // orthographicSize 5 the target is -4.7.
                PosicionFinal = Camera.main.orthographicSize * -1f + 0.3f;
                break;
        }
        v2Speed = new Vector2(moveHorizontal, moveVertical);
        StartCoroutine(IrAPosicion());
    }

    private IEnumerator IrAPosicion()
    {
        // "y" and "x1" move while the coordinate is below the target, so they come in from below
        // or from the left. Any other value moves while x is above the target.
        if( direccion == "y")
        {
            while (GetComponent<Rigidbody2D>().position.y < PosicionFinal)
            {
                GetComponent<Rigidbody2D>().MovePosition(GetComponent<Rigidbody2D>().position + v2Speed * Time.deltaTime);
                yield return null;
            }
        }
        else if (direccion == "x1")
        {
            while (GetComponent<Rigidbody2D>().position.x < PosicionFinal)
            {
                GetComponent<Rigidbody2D>().MovePosition(GetComponent<Rigidbody2D>().position + v2Speed * Time.deltaTime);
                yield return null;
            }
        }
        else
        {
            while (GetComponent<Rigidbody2D>().position.x > PosicionFinal)
            {
                GetComponent<Rigidbody2D>().MovePosition(GetComponent<Rigidbody2D>().position + v2Speed * Time.deltaTime);
                yield return null;
            }
        }

    }
}
