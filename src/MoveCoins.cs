/*
 * Shakes this UI element sideways when ShakeCoins is called. A coroutine runs three cycles, each
 * moving 3 px right, 6 left and 3 right in 0.01 s steps, then waits 0.05 s. Each cycle adds up to
 * zero, so the element ends where it started.
 */
using UnityEngine;
using System.Collections;

public class MoveCoins : MonoBehaviour {

    int i;

	public void ShakeCoins () 
    {
        // i counts finished cycles, and the loop stops at 3.
        i = 0;
        StartCoroutine("EnoughCoins");
	}

    IEnumerator EnoughCoins()
    {
        while (i < 3)
        {
            for (int j = 0; j < 3; j++)
            {
                gameObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(1,0);
                yield return new WaitForSeconds(0.01f);
            }
            for (int j = 6; j > 0; j--)
            {
                gameObject.GetComponent<RectTransform>().anchoredPosition -= new Vector2(1, 0);
                yield return new WaitForSeconds(0.01f);
            }
            for (int j = 0; j < 3; j++)
            {
                gameObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(1, 0);
                yield return new WaitForSeconds(0.01f);
            }
            i ++;
            yield return new WaitForSeconds(0.05f);
        }
    }
}
