using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen overlay toward black (1) or back to clear (-1); each scene starts by fading in.
/// </summary>
public class Fading : MonoBehaviour 
{
	public Image imFade;
	public float fFadeSpeed = 0.8f;

	float fAlpha = 1.0f;
	int iFadeDir = -1;

	void Update ()
	{
		fAlpha = Mathf.Clamp01(fAlpha + iFadeDir * fFadeSpeed * Time.deltaTime);
		imFade.color = new Color(imFade.color.r, imFade.color.g, imFade.color.b, fAlpha);
	}

	// Devuelve los segundos que tarda el fundido
	public float BeginFade (int direction)
	{
		iFadeDir = direction;
		return fFadeSpeed;
	}

	void OnLevelWasLoaded (int level)
	{
		BeginFade(-1);
	}
}
