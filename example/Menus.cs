// The menu scenes of the game, built in code as the engine would load them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// World codes are two-digit strings, joined with a two-digit level number to form level codes.
	/// </summary>
	public static readonly string[] Worlds = { "01", "02", "03", "04" };

	/// <summary>
	/// Worlds "01" to "03" get 21 levels each and "04" gets 12, so 75 level scenes, plus one scene
	/// per world. A code is world plus level, e.g. "03" and 7 give "0307".
	/// </summary>
	public static void RegisterAll()
	{
		Host.RegisterScene("Intro", Intro);
		Host.RegisterScene("Title", Title);
		Host.RegisterScene("Credits", Credits);
		Host.RegisterScene("Planets", Planets);
		foreach (string w in Worlds)
		{
			// The foreach variable is fresh each pass, and level is declared inside the loop, so
			// every lambda keeps its own world and level.
			Host.RegisterScene(w, () => World(w));
			for (int l = 1; l <= (w == "04" ? 12 : 21); l++)
			{
				string level = w + l.ToString("00");
				Host.RegisterScene(level, () => Level(level));
			}
		}
		Host.RegisterScene("Market", Market);
		Host.RegisterScene("ScreenShot", ScreenShot);
		Host.RegisterScene("Video", Video);
	}

	static void Intro()
	{
		// The Intro component goes on the fader that Common returned.
		Common().AddComponent<Intro>();
		Go("Game_Version").AddComponent<Game_Version>();
		Go("STRWindow").AddComponent<STRWindow>();
		Android_Elements_Script android = Go("Android_Elements").AddComponent<Android_Elements_Script>();
		android.goChartboost = Host.Prefab(Go("Chartboost"));
		android.goChartboost.AddComponent<ChartboostInterstitial>();
		android.goAdmob = Host.Prefab(Go("Admob"));
		android.goAdmob.AddComponent<Admobs>();
		android.goInmersive = Host.Prefab(Go("Inmersive"));
		GameObject analytics = Go("GAv3");
		analytics.AddComponent<GoogleAnalyticsV3>();
		analytics.AddComponent<TrackAnalytics>();
		analytics.AddComponent<DontDestroy>();
	}

	static void Title()
	{
		Common();
		GameObject canvas = Ui("Canvas");
		MenuManager menu = Go("MenuManager").AddComponent<MenuManager>();
		menu.goPlay = Ui("Play", canvas);
		menu.goPlay.AddComponent<ButtonAnimation>();
		Label("TapToPlay", canvas, "PLAY").gameObject.AddComponent<Blink>();
		Camera.main.gameObject.AddComponent<Fix_Horizontal>();
		menu.goPanel = Ui("PopUpExit", canvas, false);
		// Only when no active object tagged MenuMusic exists is a new player built, so building
		// Title again does not stack music players.
		if (GameObject.FindWithTag("MenuMusic") == null)
		{
			GameObject music = Go("MenuMusic", tag: "MenuMusic");
			music.AddComponent<AudioSource>();
			music.AddComponent<MusicMenu>();
			music.AddComponent<DontDestroy>();
		}
		// The jingle has no such check and is built on every Title build.
		GameObject jingle = Go("SaveTheRobotsMenuSound", tag: "SaveTheRobotsMenuSound");
		jingle.AddComponent<AudioSource>();
		jingle.AddComponent<SaveTheRobotsMenuAudio>().Sonido = Clip("SaveTheRobots");
		jingle.AddComponent<DontDestroy>();
		GameObject robot = Sprite("RobotMenu").gameObject.At(0, -1);
		robot.AddComponent<Rigidbody2D>();
		robot.AddComponent<CircleCollider2D>().radius = 1;
		robot.AddComponent<RobotMenu>().fuerza = 50;
		// The EventSystem comes from Common and is handed to both panels.
		GameObject es = GameObject.Find("EventSystem");
		foreach (string p in new[] { "PanelSettings", "PanelInfo" })
		{
			Button_Panels panel = Ui(p, canvas).AddComponent<Button_Panels>();
			panel.goElements = Ui(p + "Elements", canvas, false);
			// Each panel's elements start hidden, anchored 340 units down.
			panel.goElements.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -340);
			Ui("Scrollbar", panel.goElements).AddComponent<Scrollbar>();
			panel.goBackPanel = Ui(p + "Back", canvas, false);
			panel.goEventSystem = es;
		}
		Toggles(canvas);
	}

	/// <summary>
	/// Each button's Image is both where it shows its sprite and the target its control swaps
	/// between on and off.
	/// </summary>
	static void Toggles(GameObject parent)
	{
		SoundControl sound = Img("SoundButton", parent).gameObject.AddComponent<SoundControl>();
		sound.spSprite = sound.GetComponent<Image>();
		sound.spOn = Spr("SoundOn"); sound.spOff = Spr("SoundOff");
		MusicControl music = Img("MusicButton", parent).gameObject.AddComponent<MusicControl>();
		music.spSprite = music.GetComponent<Image>();
		music.spOn = Spr("MusicOn"); music.spOff = Spr("MusicOff");
	}

	static void Credits()
	{
		Common();
		Go("CreditsManager").AddComponent<CreditsManager>();
	}

	static LevelManager Manager()
	{
		// The Pro pop-up starts hidden and has no parent.
		LevelManager manager = Go("LevelManager").AddComponent<LevelManager>();
		manager.goPopUp_Pro = Ui("PopUp_Pro", null, false);
		return manager;
	}

	static void Planets()
	{
		Common();
		Manager();
		GameObject canvas = Ui("Canvas");
		UnlockPlanets unlock = Go("UnlockPlanets").AddComponent<UnlockPlanets>();
		// The star thresholds for unlocking worlds 2 and 3 and the extra are passed on as given.
		unlock.iStarsUlockWld2 = 40; unlock.iStarsUlockWld3 = 90; unlock.iStarsToUnlockExtra = 150;
		for (int i = 1; i <= 4; i++)
		{
			// Planets are named "01" to "04" at x = i - 2.5, from -1.5 to 1.5; only the first
			// starts white and clickable.
			GameObject planet = Ui("0" + i, canvas).At(i - 2.5f, 0);
			planet.AddComponent<Image>().color = i == 1 ? Color.white : Color.grey;
			planet.AddComponent<Button>().interactable = i == 1;
			planet.AddComponent<PlanetObject>();
			PlanetZoom zoom = planet.AddComponent<PlanetZoom>();
			zoom.cCamara = Camera.main;
			// Zooming starts switched off on every planet.
			zoom.enabled = false;
		}
		// P finds a planet by name, which works because all four are active.
		GameObject P(int i) { return GameObject.Find("0" + i); }
		unlock.btPlanet2 = P(2).GetComponent<Button>(); unlock.imPlanet2 = P(2).GetComponent<Image>();
		unlock.btPlanet3 = P(3).GetComponent<Button>(); unlock.imPlanet3 = P(3).GetComponent<Image>();
		unlock.btPlanet4 = P(4).GetComponent<Button>(); unlock.imPlanet4 = P(4).GetComponent<Image>();
		unlock.goLock2 = Ui("Lock2", P(2)); unlock.goLock3 = Ui("Lock3", P(3)); unlock.goLock4 = Ui("Lock4", P(4));
		unlock.goLockPRO2 = Ui("LockPRO2", P(2), false); unlock.goLockPRO3 = Ui("LockPRO3", P(3), false); unlock.goLockPRO4 = Ui("LockPRO4", P(4), false);
		unlock.goStarPlanet2 = Ui("StarPlanet2", P(2)); unlock.goStarPlanet3 = Ui("StarPlanet3", P(3)); unlock.goStarPlanet4 = Ui("StarPlanet4", P(4));
		// Only planets 2 and 3 get a circle.
		unlock.goCircle2 = Ui("Circle2", P(2), false); unlock.goCircle3 = Ui("Circle3", P(3), false);
		unlock.tStarsUlockWld2 = Label("StarsUnlockWorld2", P(2));
		unlock.tStarsUlockWld3 = Label("StarsUnlockWorld3", P(3));
		unlock.tStarsExtra = Label("StarsUnlockExtra", P(4));
		Go("WorldTotalStars").AddComponent<WorldTotalStars>().tWorldTotalStars = Label("TotalStars", canvas);
		Ui("TeleportPlanets", canvas).AddComponent<Teleport_Planets>().v3Scale = Vector3.one;
		RotateAroundNoGame moon = Sprite("PlanetMoon").gameObject.At(0, 2).AddComponent<RotateAroundNoGame>();
		moon.tTarget = P(1).transform; moon.iSpeed = 45;
		GameObject ship = Sprite("Ship").gameObject.At(0, -3);
		ship.AddComponent<Rigidbody2D>().isKinematic = true;
		MoveUpDownNoGame bob = ship.AddComponent<MoveUpDownNoGame>();
		bob.fDirecciony = 0.5f; bob.fTiempoGiro = 0.5f;
	}

	static void World(string world)
	{
		Common();
		Manager();
		GameObject canvas = Ui("Canvas");
		int levels = world == "04" ? 12 : 21;
		for (int l = 1; l <= levels; l++)
		{
			GameObject button = Ui(l.ToString("00"), canvas);
			button.AddComponent<Image>();
			Label("Text", button);
			LevelObject level = button.AddComponent<LevelObject>();
			level.NoStars = Spr("NoStars"); level.OneStar = Spr("OneStar"); level.TwoStars = Spr("TwoStars"); level.ThreeStars = Spr("ThreeStars");
			level.LevelLocked = Spr("LevelLocked");
			// Buttons are named "01" up to the level count, and only level 21 is marked as the
			// boss.
			level.isBoss = l == 21;
		}
		WorldTotalStars total = Go("WorldTotalStars").AddComponent<WorldTotalStars>();
		total.tWorldTotalStars = Label("TotalStars", canvas);
		// The star total is three per level: 63 for a 21-level world, 36 for world "04".
		total.iTotalStars = levels * 3;
		// Only worlds with 21 levels get the boss icon.
		if (levels == 21) Sprite("FinalBossIcon", null, "FinalBossLocked").gameObject.AddComponent<final_boss_icon_unlock>().Unlocked = Spr("FinalBossUnlocked");
	}

	static void Market()
	{
		// The fader is named "_MarketManager" here, and is then found by that name to receive the
		// MarketManager.
		Common("_MarketManager");
		GameObject canvas = Ui("Canvas");
		MarketManager market = GameObject.Find("_MarketManager").AddComponent<MarketManager>();
		market.goPanel = Ui("BuyPanel", canvas, false);
		market.goCostElement = Ui("CostElement", market.goPanel);
		market.goCostElement.AddComponent<MoveCoins>();
		// Text goes straight on the cost element, which already has a RectTransform from Ui.
		market.tCostElement = market.goCostElement.AddComponent<Text>();
		market.spYesYellow = Spr("YesYellow"); market.spYesGrey = Spr("YesGrey");
		market.imYes = Img("Yes", market.goPanel);
		market.imObjectImage = Img("ObjectImage", market.goPanel);
		market.tCoins = Label("Coins", canvas);
		market.goScreenshot = Ui("Screenshot", canvas);
		RobotMarket robot = Go("RobotMarket").AddComponent<RobotMarket>();
		robot.spHat = Sprite("Hat", robot.gameObject);
		robot.spFace = Sprite("Face", robot.gameObject);
		robot.spEyes = Sprite("Eyes", robot.gameObject);
		// Each shop item is named by its code and given the price listed with it.
		foreach ((string item, int price) in new[] { ("H00", 0), ("H07", 500), ("F03", 800), ("E02", 300), ("E05", 20000) })
		{
			GameObject g = Ui(item, canvas);
			MarketElement e = g.AddComponent<MarketElement>();
			e.iElement = g.AddComponent<Image>();
			e.iElement.color = Color.black;
			e.goLock = Ui("Lock", g);
			e.goPanel = Ui("PricePanel", g);
			e.goPanelEquip = Ui("Equip", g, false);
			e.tPrice = Label("Price", g);
			e.iPrice = price;
		}
		foreach ((string pack, int coins) in new[] { ("CoinsPackOne", 20000), ("CoinsPackTwo", 100000) })
		{
			Buy_Coins b = Ui(pack, canvas).AddComponent<Buy_Coins>();
			b.tText_buy_coins = Label("Text", b.gameObject);
			b.iCoins = coins;
		}
	}

	static void ScreenShot()
	{
		Common();
		Go("ShareImageCanvas").AddComponent<ShareImageCanvas>().mensaje = "Robots saved!";
	}

	static void Video()
	{
		Common();
		Go("ShowVideo").AddComponent<ShowVideo>();
	}
}
