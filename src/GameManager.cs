using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs one level. It counts saved mini robots, handles pause, game over and level complete, saves
/// progress in PlayerPrefs, and changes scenes with a fade.
/// </summary>
public class GameManager : MonoBehaviour {


	/// <summary>
	/// True while playing. The first of game over or level complete sets it false, so the other is
	/// then ignored.
	/// </summary>
	public static bool bGame;
	//Estrellas del nivel
	public static int iStars;
	//Array que contiene en que momento el jugador pierde una estrella
	public int[] iTiempoStars;
	public GameObject goGameOver, goLevelComplete, goPause, goPauseScreen;
	//UI para mostrar miniRobots Actual/Total
	public Text tActual, tTotal;
	private static int iActual, iTotal;
	public GameObject goCoins;
	private int iLevel;
	private int iDeaths;
	private int iLevelCompleteSeguidos;
	//-------Variables para PlayerPrefs------
	//Cuantas estrellas new en todo el mundo
	private int iWorldTotalStars;
	//El nombre del mundo 01,02,03,04
	private string sWorld;
	//Nombre de el nivel ej: "010101"
	public static string sLevel;


	//Evento que manda avisa que el nivel se completo
	public delegate void GM();
	public static event GM LevelComplete;
	public static event GM GameOver;

	//-------------------------------------

	public static GameManager instancia;

	void Awake(){
		bGame = true;
		Time.timeScale = 1f;
		// Counted once, from tagged objects present at Awake. The level completes when the saved
		// count equals this.
		iTotal = GameObject.FindGameObjectsWithTag("MiniRobots").Length;
		iActual = 0;
		tActual.text = iActual.ToString();
		tTotal.text = iTotal.ToString();
		iStars = 0;
		// The scene name doubles as the progress key. Characters 0–1 are the world and 2–3 the
		// level, e.g. "0105".
		sLevel = Application.loadedLevelName;
		instancia = this;

	  	if (GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogEvent("Stats", "LevelStart", Application.loadedLevelName, 0);
			}
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(bGame){
				PauseGame();
			}
		}
	}

	/// <summary>
	/// The events are static. The unsubscribe in OnDisable keeps a manager from an unloaded scene
	/// from being called.
	/// </summary>
	void OnEnable(){
		//Se subscribe al Evento que anuncia que un MiniRobot se ha salvado
		miniRobot.RobotScores += AddScore;
		//Para que cuando el Robot se tire al vacío este se suscriba al evento que muestra el Gameover
		Robot.GameOverRobot += ShowGameOver;
		//Suscripcion al evento que salta cuando un MiniRobot sale de pantalla, el evento es de otro script
		miniRobot.GameOverMiniRobot += ShowGameOver;
	}

	void OnDisable(){
		//Se desubscribe al Evento que anuncia que un MiniRobot se ha salvado
		miniRobot.RobotScores -= AddScore;
		Robot.GameOverRobot -= ShowGameOver;
		miniRobot.GameOverMiniRobot -= ShowGameOver;
	}

	public void PauseGame(){
		AudioManager.play("ButtonClac");
		Robot.paused = true;
		// A time scale of 0 also stops scaled WaitForSeconds. ResumeGame and ChangeLevel set it
		// back to 1.
		Time.timeScale = 0f;
		goPause.SetActive(false);
		goPauseScreen.SetActive(true);
		goCoins.SetActive(true);
		
	}

	public void ResumeGame(){
		AudioManager.play("ButtonClac");
		Robot.paused = false;
		goPause.SetActive(true);
		goPauseScreen.SetActive(false);
		goCoins.SetActive(false);
		Time.timeScale = 1f;
	}

	public void ShowGameOver(){
		if(bGame){
			if(GameOver != null){
				GameOver();
			}
			bGame = false;
			goPause.SetActive(false);
			StartCoroutine(ShowGameOverPanel());
			// Deaths counts failures in a row. ShowLevelComplete resets it to 0.
			iDeaths = PlayerPrefs.GetInt("Deaths", 0);
			iDeaths ++;
			PlayerPrefs.SetInt("Deaths", iDeaths);
			MusicManager.play("GameOver");
			if (GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogEvent("Stats", "GameOver", Application.loadedLevelName, 0);
			}
		}
	}

	IEnumerator ShowGameOverPanel(){
		yield return new WaitForSeconds(.7f);
		goCoins.SetActive(false);
		goGameOver.SetActive(true);
		if(Game_Version.iIsPro == 0){
			Admobs.instancia.ShowBanner();
		}
	}


	//Guarda la nueva cantidad maxima de estrellas que consiguio el jugador
	void GuardarEstrellas(){
		// Only a better result is saved. The world total grows by the difference: old 1, new 3
		// adds 2 to "01TotalStars".
		if(iStars > PlayerPrefs.GetInt(sLevel, 0)){
			// Guarda cuantas estrellas habia antes
			int p = PlayerPrefs.GetInt(sLevel, 0);
			// Guarda las estrellas nuevas
			PlayerPrefs.SetInt(sLevel, iStars);
			// Guarda cuantas estrellas mas hay ahora en el mundo
			sWorld = sLevel.Substring(0, 2);
			iWorldTotalStars = PlayerPrefs.GetInt(sWorld + "TotalStars", 0);
			iWorldTotalStars += (iStars - p);
			PlayerPrefs.SetInt(sWorld + "TotalStars", iWorldTotalStars);
		}
	}


	//Guarda hasta que nivel llego el jugador
	void GuardarNivel(){
		// For "0105" this gives 6. The "WWND" key holds the highest unlocked level and defaults to
		// 1.
		int iNextLevel = int.Parse(GameManager.sLevel.Substring(2,2)) + 1;
		// Agarro solo el numero del mundo
		sWorld = sLevel.Substring(0, 2) + "ND";
		// Me fijo si el nivel que paso el jugador es mas alto que el maximo nivel
		if(iNextLevel > PlayerPrefs.GetInt(sWorld, 1)){
			//Si el ultimo nivel fue el numero 21 me guarda la cantidad de monedas que tiene que mostrar
			if(iNextLevel == 22){
				switch(sWorld){
				case "01ND":
					GameComplete.iPrice = 1000;
					break;
				case "02ND":
					GameComplete.iPrice = 5000;
					break;
				case "03ND":
					GameComplete.iPrice = 10000;
					break;
				}
			}
			PlayerPrefs.SetInt(sWorld, iNextLevel);
		}
		else{
			if(iNextLevel == 22){
				switch(sWorld){
					case "01ND":
					GameComplete.iPrice = 100;
					break;
				case "02ND":
					GameComplete.iPrice = 500;
					break;
				case "03ND":
					GameComplete.iPrice = 1000;
					break;
				}
			}
		}
	}

	void ShowInterstitial(){
		//iLevelCompleteSeguidos tiene la cantidad de levels completados seguidos 
		iLevelCompleteSeguidos = PlayerPrefs.GetInt("Show Interstitial", 0);
		// The counter is raised in ShowLevelComplete before this runs, so the ad shows on every
		// third completion and the count restarts.
		if(iLevelCompleteSeguidos >= 3){
			PlayerPrefs.SetInt("Show Interstitial", 0);
			ChartboostInterstitial.instancia.ShowInterstitial();
		}
	}

	public void ShowLevelComplete(){
		if(bGame){
			goPause.SetActive(false);
			bGame = false;
			PlayerPrefs.SetInt("Deaths", 0);
			//Sumar al interstitial
			iLevelCompleteSeguidos = PlayerPrefs.GetInt("Show Interstitial");
			iLevelCompleteSeguidos ++;
			PlayerPrefs.SetInt("Show Interstitial", iLevelCompleteSeguidos);
			StartCoroutine(WaitToLevelCompelte());
		}
	}

	public void GoToLevels(){
		AudioManager.play("ButtonClac");
		CerrarBanner();
		// The level list scene is named by the world prefix, e.g. "01".
		StartCoroutine(ChangeLevel(Application.loadedLevelName.Substring(0,2)));
	}

	public void GoToPlanet(){
		AudioManager.play("ButtonClac");
		CerrarBanner();
		StartCoroutine(ChangeLevel("Planets"));
	}

	public void GoToMarketFromPause(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "Market", "From Pause", 0);
		}
		GoToMarket();
	}

	public void GoToMarketFromGameOver(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "Market", "From GameOver", 0);
		}
		GoToMarket();
	}

	public void GoToMarketFromLevelComplete(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "Market", "From LevelComplete", 0);
		}
		GoToMarket();
	}

	public void GoToMarket(){
		AudioManager.play("ButtonClac");
		CerrarBanner();
		string w = Application.loadedLevelName.Substring(0,2);
		PlayerPrefs.SetString("LastWorld", w);
		StartCoroutine(ChangeLevel("Market"));
	}

	public void RestartLevelFromPause(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "ReloadFromPause", Application.loadedLevelName, 0);
		}
		RestartLevel();
	}

	public void RestartLevelFromGameOver(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "ReloadFromGameOver", Application.loadedLevelName, 0);
		}
		RestartLevel();
	}

	public void RestartLevelFromLevelComplete(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "ReloadFromLevelComplete", Application.loadedLevelName, 0);
		}
		RestartLevel();
	}

	public void RestartLevel(){
		AudioManager.play("ButtonClac");
		CerrarBanner();
		StartCoroutine(ChangeLevel(Application.loadedLevelName));
	}

	public void NextLevel(){
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogEvent("Buttons", "NextLevel", Application.loadedLevelName, 0);
		}
		AudioManager.play("ButtonClac");
		CerrarBanner();
		//Si Entro aca es que paso un nivel y tengo que agregarle a la cantidad maxia de nivel
		iLevel = int.Parse(sLevel);
		if (iLevel.ToString().Length == 3) {
			StartCoroutine(ChangeLevel("0" + (iLevel + 1).ToString()));
		} else {
			StartCoroutine(ChangeLevel((iLevel + 1).ToString()));
		}

	}

	public void AddScore(){
		iActual++;
		StartCoroutine(ActualBig());
		tActual.text = iActual.ToString();

		// Equality fires exactly once, when the last counted robot is saved.
		if(iActual == iTotal){
			ShowLevelComplete();
		}
	}

	IEnumerator ActualBig(){
		float i = 1;
		//Sube la escala del MiniRobot para destacarlo
		while( i < 2.3f){
			tActual.transform.localScale = new Vector3(i,i,1);
			i += 0.1f;
			yield return new WaitForSeconds(0.01f);
		}
		//Baja la escala del MiniRobot
		while( i >= 1){
			tActual.transform.localScale = new Vector3(i,i,1);
			i -= 0.1f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	// Cargar el Nivel Level
	public static IEnumerator ChangeLevel(string Level){
		Time.timeScale = 1f;
		float FadeTime = GameObject.Find("_GameManager").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(FadeTime);
		Application.LoadLevel(Level);
	}


	IEnumerator WaitToLevelCompelte(){
		// This is called with no null check, so a listener is required. GuardarNivel sets
		// GameComplete.iPrice here, 0.8 s before goLevelComplete is shown.
		LevelComplete();
		GuardarEstrellas();
		GuardarNivel();
		yield return new WaitForSeconds(0.5f);
		MusicManager.play("LevelComplete");
		yield return new WaitForSeconds(0.3f);
		goLevelComplete.SetActive(true);
		goCoins.SetActive(true);
		if(Game_Version.iIsPro == 0){
			Admobs.instancia.ShowBanner();
		}
		yield return new WaitForSeconds(2);
		if(Game_Version.iIsPro == 0){
			ShowInterstitial();
		}
		if(GoogleAnalyticsV3.instance)
			{
			GoogleAnalyticsV3.instance.LogEvent("Stats", "Coins", Application.loadedLevelName, CoinManager.iCoins);
			GoogleAnalyticsV3.instance.LogEvent("Stats", "Stars", Application.loadedLevelName, iStars);
			GoogleAnalyticsV3.instance.LogEvent("Stats", "LevelComplete", Application.loadedLevelName, 0);
			}
	}

	/// <summary>
	/// The banner is shown only for non-pro players, so hiding is gated the same way.
	/// </summary>
	void CerrarBanner(){
		if(Game_Version.iIsPro == 0){
			Admobs.instancia.HideBanner();
		}
	}
}
