/*
 * Shows the current world and level, read from fixed positions in the loaded scene's name, and
 * fills up to three star images from the star count saved under that scene name.
 */
using UnityEngine;
using UnityEngine.UI;


public class ActualLevel : MonoBehaviour	
{
	public Text tLevelText;
	string sName, sNameWorld, sNameLevel;
	public Image psStar1, psStar2, psStar3;
	public Sprite sprSprite;
	int iTotalStars;
	
	// Use this for initialization
	void Start ()
	{
		// Nombre de mundo y nivel actual
		sName = Application.loadedLevelName;
		// A scene named "W102" gives world "1" and level "02". Names shorter than four characters
		// make Substring throw.
		sNameWorld = sName.Substring(1,1);
		sNameLevel = sName.Substring(2,2);		
		tLevelText.text = "WORLD " + sNameWorld + " - LEVEL " + sNameLevel;			

		//Actualiza estrellas obtenidas
		iTotalStars = PlayerPrefs.GetInt (sName, 0);		
		BestScore ();		
				
	}	
	
	
	/// <summary>
	/// The nested checks light one, two or three stars. A count of 0 or less leaves all three
	/// images unchanged.
	/// </summary>
	void BestScore ()
	{
		if (iTotalStars > 0)
		{
			psStar1.sprite = sprSprite;
					
			if (iTotalStars > 1)
			{
				psStar2.sprite = sprSprite;
						
				if (iTotalStars > 2)
				{
					psStar3.sprite = sprSprite;
				}
			}
		}
	}


}
