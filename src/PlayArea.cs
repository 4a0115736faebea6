/*
 * Holds the play area bounds in static fields. Objects named "Top" and "Bottom" register their
 * transforms in Awake, and "Top" also sets Right from the screen's right edge, with Left as its
 * mirror. The Refresh methods read the y values again after the markers move, and they skip any
 * marker that was never registered.
 */
using UnityEngine;

public class PlayArea : MonoBehaviour
{
	public static float Top;
	public static float Bottom;
	public static float Left;
	public static float Right;

    public static Transform tTransformTop;
    public static Transform tTransformBottom;

    void Awake()
    {
        switch (transform.name)
        {
            case "Top":
                
                tTransformTop = transform;

                // Converts the screen's right edge, at depth 10, into a world x; Left is that
                // value mirrored around x = 0.
                Right = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 10)).x;
                Left = Right * -1;
                Top = tTransformTop.position.y;

                break;

            case "Bottom":
                tTransformBottom = transform;
                Bottom = tTransformBottom.position.y;
                break;
        }
    }

    public static void Refresh()
    {
        RefreshTop();
        RefreshBottom();
    }


    public static void RefreshTop()
    {
        if (tTransformTop != null)
            Top = tTransformTop.position.y;
    }

    public static void RefreshBottom()
    {
        if (tTransformBottom != null)
            Bottom = tTransformBottom.position.y;    
    }
}
