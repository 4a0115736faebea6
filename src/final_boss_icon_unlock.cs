/*
 * Swaps in the Unlocked sprite when the value saved under the scene name plus "ND" (default 1) is
 * 21 or more.
 */
using UnityEngine;

public class final_boss_icon_unlock : MonoBehaviour 
{
	public Sprite Unlocked;

	void Start()
	{
		int dificultad = PlayerPrefs.GetInt (Application.loadedLevelName + "ND", 1);
		
		if (dificultad >= 21) 
		{
			this.gameObject.GetComponent<SpriteRenderer>().sprite = Unlocked;
		}
	}
}
