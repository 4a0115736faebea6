/*
 * Makes a Text, SpriteRenderer or Image blink by counting physics steps. The first component found
 * is hidden at step 30 and shown again at step 40, where the count restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour 
{
	int i;
	Text texto;
	SpriteRenderer sprite;
	Image imImage;

	void Start()
	{
		i = 0;

		// Text is looked up first, so a Text wins over the other two in FixedUpdate even when an
		// Image is also fetched.
		texto = gameObject.GetComponent<Text>();
		if (texto == null) 
		{
			sprite = gameObject.GetComponent<SpriteRenderer>();
		}
		if(sprite == null)
		{
			imImage = gameObject.GetComponent<Image>();
		}
	}

	void FixedUpdate()
	{
		i++;
		if(i == 30)
		{
			if(texto != null)
			{
				texto.enabled = false;
			}
			else if(sprite != null)
			{
				sprite.enabled = false;
			}
			else if(imImage != null)
			{
				// An Image is hidden by setting alpha to 0 rather than disabling it, and shown
				// again as opaque white, which replaces any tint it had.
				imImage.color = new Color(1f, 1f, 1f, 0);
			}
		}

		if (i == 40) 
		{
			if(texto != null)
			{
				texto.enabled = true;
				i = 0;
			}
			else if(sprite != null)
			{   
				sprite.enabled = true;
				i = 0;
			}
			else if(imImage != null)
			{
				imImage.color = new Color(1f, 1f, 1f, 1f);
				i = 0;
			}
		}
	}
}
