// The level scenes of the game, built in code as the engine would load them: the level core in every level,
// and the contents of some levels.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Every level scene is built the same way: Common with a camera size of 5.4, then the shared
	/// core, and Contents last so it can find the core's objects by name.
	/// </summary>
	static void Level(string level)
	{
		GameObject fader = Common(cameraSize: 5.4f);
		GameObject canvas = Ui("Canvas");
		GameObject cam = Camera.main.gameObject;
		new GameObject("AudioRobots", typeof(AudioSource), typeof(AudioRobots));
		new GameObject("AudioMiniRobots", typeof(AudioSource), typeof(AudioMiniRobots));
		new GameObject("AudioPickUps", typeof(AudioSource), typeof(AudioPickUps));
		// Music is looked up by name later in the boss rounds.
		GameObject music = Go("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicManager>().MusicaInicial = "Level1";
		Go("MarketSprites").AddComponent<MarketSprites>();
		Go("Top").At(0, 14).AddComponent<PlayArea>();
		// Codes ending in "21" are the boss levels: "0121" puts Bottom at -40, while "0105" puts
		// it at -6.
		Go("Bottom").At(0, level.EndsWith("21") ? -40 : -6).AddComponent<PlayArea>();

		// The player's robot, its arms, flame, shield and clothes.
		SpriteRenderer body = Sprite("Player", null, "RobotBody", tag: "Player");
		GameObject player = body.gameObject.At(0, -2);
		player.layer = 9;
		Rigidbody2D rb = player.AddComponent<Rigidbody2D>();
		rb.drag = 1;
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<AudioSource>().clip = Clip("Propulsion");
		Robot robot = player.AddComponent<Robot>();
		robot.fFuerza = 5;
		// Each call adds another hinge to the player, so it ends with two. The arm is placed at
		// world (x, -2), which is the player's point shifted by x; the anchor (x, 0) in the
		// player's space is that same point, e.g. 0.5 gives (0.5, -2).
		RobotArm Arm(string name, float x)
		{
			SpriteRenderer arm = Sprite(name, player, "RobotArm", tag: "Arms");
			arm.gameObject.At(x, -2).layer = 17;
			HingeJoint2D joint = player.AddComponent<HingeJoint2D>();
			joint.connectedBody = arm.gameObject.AddComponent<Rigidbody2D>();
			joint.anchor = new Vector2(x, 0);
			arm.gameObject.AddComponent<BoxCollider2D>();
			// The arm's own hinge is added disabled.
			arm.gameObject.AddComponent<HingeJoint2D>().enabled = false;
			return arm.gameObject.AddComponent<RobotArm>();
		}
		robot.sRightArm = Arm("RightArm", 0.5f);
		robot.sLeftArm = Arm("LeftArm", -0.5f);
		// The legs sit at x ±0.25, half a unit below the body.
		foreach ((string leg, float x) in new[] { ("RightLeg", 0.25f), ("LeftLeg", -0.25f) })
			Sprite(leg, player, "RobotLeg", tag: "Legs").gameObject.At(x, -2.5f).AddComponent<BoxCollider2D>();
		robot.goLlama = Sprite("Llama", player, "Flame", false, "Flame").gameObject;
		robot.goLlama.AddComponent<Llama>();
		// The shield starts hidden on the player's centre, with a 1.6 by 1.6 box.
		SpriteRenderer shield = Sprite("Shield", player, "Shield", false, "Shield");
		shield.gameObject.At(0, -2).AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1.6f);
		shield.gameObject.AddComponent<RobotShield>();
		robot.goShield = shield.gameObject;
		RobotPowerUps powers = player.AddComponent<RobotPowerUps>();
		// RobotPowerUps reads the box colliders that Arm added.
		powers.bcRightArm = robot.sRightArm.GetComponent<BoxCollider2D>();
		powers.bcLeftArm = robot.sLeftArm.GetComponent<BoxCollider2D>();
		powers.goRobotShield = shield.gameObject;
		powers.cShieldColliderNormal = shield.GetComponent<BoxCollider2D>();
		// Each sprite array is ordered body, arm, leg, for the default, big and small looks.
		powers.sSpriteDefault = new[] { Spr("RobotBody"), Spr("RobotArm"), Spr("RobotLeg") };
		powers.sSpriteBig = new[] { Spr("RobotBigBody"), Spr("RobotBigArm"), Spr("RobotBigLeg") };
		powers.sSpriteSmall = new[] { Spr("RobotSmallBody"), Spr("RobotSmallArm"), Spr("RobotSmallLeg") };
		powers.DeathsToShield = 3;
		RobotClothes clothes = player.AddComponent<RobotClothes>();
		clothes.goHat = Sprite("Hat", player);
		clothes.goFace = Sprite("Face", player);
		clothes.goEyes = Sprite("Eyes", player);

		// The mini robots to save and the Moon that saves them.
		int minis = level == "0101" ? 1 : 2;
		for (int i = 0; i < minis; i++)
		{
			GameObject mini = Sprite("miniRobot", null, "MiniRobot", tag: "MiniRobots").gameObject.At(i * 1.5f - 0.75f, 1);
			mini.layer = 9;
			mini.AddComponent<Rigidbody2D>();
			// Each mini robot gets a small solid box plus a separate trigger circle.
			mini.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
			mini.AddComponent<CircleCollider2D>().isTrigger = true;
			mini.AddComponent<miniRobot>().fFuerza = 20;
		}
		GameObject moon = Sprite("Moon", null, "Moon", tag: "Moon").gameObject.At(0, 4);
		moon.AddComponent<Rigidbody2D>().isKinematic = true;
		moon.AddComponent<CircleCollider2D>().radius = 1;
		MoveMoon moveMoon = moon.AddComponent<MoveMoon>();
		moveMoon.fDirecciony = 0.05f;
		// MoonTop and MoonBottom have no positions set and stay at the origin.
		moveMoon.tTopPosition = Go("MoonTop").transform;
		moveMoon.tBottomPosition = Go("MoonBottom").transform;
		moveMoon.tMainCamera = cam.transform;
		// The gravity field is a trigger circle of radius 3 on the Moon's own point (0, 4).
		GameObject gravity = Go("MoonGravity", moon).At(0, 4);
		gravity.AddComponent<CircleCollider2D>().isTrigger = true;
		gravity.GetComponent<CircleCollider2D>().radius = 3;
		gravity.AddComponent<MoonControl>().fFuerza = 10;

		cam.AddComponent<ScreenShake>();
		CameraFollow follow = cam.AddComponent<CameraFollow>();
		follow.tcameraTarget = player.transform; follow.rbcameraTarget = rb; follow.desfase = 0.2f;
		// Light is found by name below and in the boss rounds, so it must keep this name.
		Go("Light").AddComponent<Light>().gameObject.AddComponent<LightColour>();

		// Coins.
		GameObject coins = Ui("CoinsCounter", canvas);
		CoinManager coinManager = Go("CoinManager").AddComponent<CoinManager>();
		coinManager.goCoins = coins;
		coinManager.tCoinsText = Label("CoinsText", coins);
		coinManager.tTotalCoins = Label("TotalCoins", coins);
		coinManager.rtCoinsIcon = Img("CoinsIcon", coins).rectTransform;
		Sprite("Coin", null, "Coin", tag: "Coin").gameObject.At(1, -1).AddComponent<CircleCollider2D>().isTrigger = true;
		Sprite("CoinBig", null, "CoinBig", tag: "CoinBig").gameObject.At(-1, -1).AddComponent<CircleCollider2D>().isTrigger = true;
		Go("MoneyCount").AddComponent<MoneyCount>();

		// The game manager with its panels.
		GameManager gm = fader.AddComponent<GameManager>();
		gm.iTiempoStars = new[] { 0, 10, 10, 20 };
		gm.tActual = Label("Actual", canvas, "0");
		gm.tTotal = Label("Total", canvas, "0");
		gm.goPause = Ui("Pause", canvas);
		gm.goPauseScreen = Ui("PauseScreen", canvas, false);
		// The sound and music toggles live under the pause screen and are hidden along with it.
		Toggles(gm.goPauseScreen);
		gm.goCoins = coins;

		// One effect object serves both the game-over and the completion panels.
		GameObject effect = Host.Prefab(Sprite("Effect").gameObject);
		GameOver over = Ui("GameOverPanel", canvas, false).AddComponent<GameOver>();
		over.goListLevel = Ui("GameOverLevels", over.gameObject, false);
		over.goRestartLevel = Ui("GameOverRestart", over.gameObject, false);
		over.goGameOverCy = effect;
		over.goCoins = coins;
		gm.goGameOver = over.gameObject;

		GameObject complete = Ui("LevelCompletePanel", canvas, false);
		gm.goLevelComplete = complete;
		// Boss levels use GameComplete on the completion panel; all others use ResultsControl.
		if (level.EndsWith("21"))
		{
			GameComplete gc = complete.AddComponent<GameComplete>();
			gc.LevelCompleteDance = effect; gc.pParticleStar = effect;
			gc.tText = Label("Reward", complete);
			gc.goCoinsLevel = Ui("CoinsLevel", complete);
			gc.tCoinsTotal = Label("CoinsTotal", complete);
			gc.rtCoinsTotal = gc.tCoinsTotal.rectTransform;
			gc.goCoinsDown = Ui("CoinsDown", complete);
		}
		else
		{
			ResultsControl results = complete.AddComponent<ResultsControl>();
			results.goStar1 = Img("Star1", complete); results.goStar2 = Img("Star2", complete); results.goStar3 = Img("Star3", complete);
			results.sprStar = Spr("Star");
			results.goListLevel = Ui("Levels", complete, false);
			results.goRestartLevel = Ui("Restart", complete, false);
			results.goNextLevel = Ui("Next", complete, false);
			results.LevelCompleteDance = effect; results.pParticleStar = effect;
			results.goMultiplicadorText = Label("Multiplier", complete);
			results.goMarketButton = Ui("MarketButton", complete, false);
			results.goCoinsLevel = Ui("CoinsLevel", complete);
			results.rtCoinsTotal = Ui("CoinsTotal", complete).GetComponent<RectTransform>();
			results.tCoinsMarket = Label("CoinsMarket", complete);
			results.goCoinsMarket = Ui("CoinsMarketPanel", complete, false);
		}

		// Stars by time and the level's name.
		GameObject stars = Ui("TimeStars", canvas);
		TimeStars ts = stars.AddComponent<TimeStars>();
		ts.imgUn = Img("TimeStar1", stars); ts.imgDos = Img("TimeStar2", stars); ts.imgTres = Img("TimeStar3", stars);
		ts.sprGris = Spr("StarGrey");
		ts.tTiempo = Label("Time", stars);
		ActualLevel actual = Go("ActualLevel").AddComponent<ActualLevel>();
		actual.tLevelText = Label("LevelText", canvas);
		actual.psStar1 = Img("BestStar1", canvas); actual.psStar2 = Img("BestStar2", canvas); actual.psStar3 = Img("BestStar3", canvas);
		actual.sprSprite = Spr("Star");

		// Screen fitting and the level's edges.
		Sprite("Background").gameObject.AddComponent<Background_Resize>();
		// GameObject.Find works here only because Light was created active.
		GameObject.Find("Light").AddComponent<LightsOn>();
		PositionBordes bordes = Go("Bordes").AddComponent<PositionBordes>();
		bordes.goTop = Go("BordeTop").transform; bordes.goBottom = Go("BordeBottom").transform;
		bordes.goLeft = Go("BordeLeft").transform; bordes.goRight = Go("BordeRight").transform;
		bordes.bxLeft = bordes.goLeft.gameObject.AddComponent<BoxCollider2D>();
		bordes.bxRight = bordes.goRight.gameObject.AddComponent<BoxCollider2D>();
		Paredes paredes = Go("Paredes").AddComponent<Paredes>();
		paredes.tLeftTransform = Go("ParedLeft").transform; paredes.tRightTransform = Go("ParedRight").transform;

		// Called last, so Contents can find Top, Bottom, Light, Music, Pause and TimeStars.
		Contents(level, player);
	}
}
