/*
 * Deactivates the object 0.1 seconds after each enable, so every activation is short-lived.
 */
using UnityEngine;
using System.Collections;

public class Llama : MonoBehaviour
{

    // Use this for initialization
    void OnEnable()
    {
        StartCoroutine(Desaparecer());
    }

    IEnumerator Desaparecer()
    {
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
