/*
 * Sets up the planet selection screen from saved stars. It sums the stars of worlds 01 to 03 and
 * shows each unlock threshold. In the pro version, every planet whose threshold the total meets is
 * unlocked; otherwise pro locks are shown in place of the star locks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockPlanets : MonoBehaviour 
{
	public Button btPlanet2;
	public GameObject goLock2;
	public Image imPlanet2;
	public GameObject goStarPlanet2;
	public GameObject goCircle2;
	public GameObject goLockPRO2;

	public Button btPlanet3;
	public GameObject goLock3;
	public Image imPlanet3;
	public GameObject goStarPlanet3;
	public GameObject goCircle3;
	public GameObject goLockPRO3;

	public Button btPlanet4;
	public GameObject goLock4;
	public Image imPlanet4;
	public GameObject goStarPlanet4;
	public GameObject goLockPRO4;

	public Text tStarsUlockWld2;
	public Text tStarsUlockWld3;
	public Text tStarsExtra;
	public int iStarsUlockWld2;
	public int iStarsUlockWld3;
	public int iStarsToUnlockExtra;

	void Start()
	{
		// For example, with 25 stars saved and thresholds of 20, 40 and 60, only planet 2 becomes
		// selectable.
		int TotalStars = PlayerPrefs.GetInt ("01TotalStars", 0);
		TotalStars = TotalStars + PlayerPrefs.GetInt ("02TotalStars", 0);
		TotalStars = TotalStars + PlayerPrefs.GetInt ("03TotalStars", 0);

		tStarsUlockWld2.text = iStarsUlockWld2.ToString ();
		tStarsUlockWld3.text = iStarsUlockWld3.ToString ();
		tStarsExtra.text = iStarsToUnlockExtra.ToString ();

		if(Game_Version.iIsPro == 1)
		{
			// Each planet is checked on its own. Unlocking enables the button, hides the lock and
			// star marker, turns the image white and shows its circle.
			if(TotalStars >= iStarsUlockWld2)
			{
				btPlanet2.interactable = true;
				goLock2.SetActive(false);
				imPlanet2.color = Color.white;
				goStarPlanet2.SetActive(false);
				goCircle2.SetActive(true);
			}
			if(TotalStars >= iStarsUlockWld3)
			{
				btPlanet3.interactable = true;
				goLock3.SetActive(false);
				imPlanet3.color = Color.white;
				goStarPlanet3.SetActive(false);
				goCircle3.SetActive(true);
			}
			if(TotalStars >= iStarsToUnlockExtra)
			{
				btPlanet4.interactable = true;
				goLock4.SetActive(false);
				imPlanet4.color = Color.white;
				// Planet 4 has no circle; its threshold text is hidden instead.
				tStarsExtra.gameObject.SetActive(false);
				goStarPlanet4.SetActive(false);
			}
		}
		else
		{
			// Buttons keep the state set in the scene here; only which lock icon shows changes.
			goLockPRO2.SetActive(true);
			goLockPRO3.SetActive(true);
			goLockPRO4.SetActive(true);

			goLock2.SetActive(false);
			goLock3.SetActive(false);
			goLock4.SetActive(false);
		}
	}
}
