/*
 * Gives the body one random spin at Start, with torque between num1 and num2.
 */
using UnityEngine;

public class RotatePush : MonoBehaviour
{
    public float num1, num2;
    private Rigidbody2D rbFisica;

    void Start()
    {
        rbFisica = GetComponent<Rigidbody2D>();
        float random = Random.Range(num1, num2);
        rbFisica.AddTorque(random);
    }
}
