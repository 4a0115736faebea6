/*
 * Plays a one-shot bubble pop: the bubble object fades while growing, then is reset and hidden.
 */
using UnityEngine;
using System.Collections;

public class BubbleEffect : MonoBehaviour {
    public Transform tBubble;
    public SpriteRenderer spBubble;
    public GameObject goBubble;

    private bool bBubbling;

    private void ActivarBubble() {
        if (!bBubbling) {
            bBubbling = true;
            goBubble.SetActive(true);
            StartCoroutine(Bubble());
        }
    }

    /// <summary>
    /// Each 0.01 s step lowers alpha and raises scale by 0.04, so about 25 steps end near scale 2;
    /// bBubbling blocks a restart until the reset.
    /// </summary>
    IEnumerator Bubble() {
        float i = 1, j = 1;
        while (i > 0) {
            i -= 0.04f;
            j += 0.04f;
            spBubble.color = new Color(1, 1, 1, i);
            tBubble.localScale = new Vector3(j, j, j);
            yield return new WaitForSeconds(0.01f);
        }
        spBubble.color = new Color(1, 1, 1, 1);
        tBubble.localScale = new Vector3(1, 1, 1);
        goBubble.SetActive(false);
        bBubbling = false;
    }

}
