/*
 * Shows star totals. On the Planets scene it shows the sum over worlds 01 to 04; on any other
 * scene it shows that scene's saved total out of iTotalStars.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldTotalStars : MonoBehaviour 
{
	public Text tWorldTotalStars;
	public int iTotalStars;

	void Start()
	{
		string level = Application.loadedLevelName;
		int TotalStars;

		if(level == "Planets")
		{
			TotalStars = PlayerPrefs.GetInt("01TotalStars", 0);
			TotalStars = TotalStars + PlayerPrefs.GetInt ("02TotalStars", 0);
			TotalStars = TotalStars + PlayerPrefs.GetInt ("03TotalStars", 0);
			TotalStars = TotalStars + PlayerPrefs.GetInt ("04TotalStars", 0);

			tWorldTotalStars.text = TotalStars.ToString();
		}
		else
		{
			// The key is the scene name plus "TotalStars". For example, scene "02" with 15 saved
			// and iTotalStars 45 shows "15/45".
			TotalStars = PlayerPrefs.GetInt (level+"TotalStars", 0);
			tWorldTotalStars.text = TotalStars.ToString () +"/"+ iTotalStars;
		}
	}
}
