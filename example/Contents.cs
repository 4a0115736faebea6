// The contents of some levels: tutorials, hazards, movers, power-ups, the companion robot and the three boss
// rounds, built in code as the engine would load them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>A sprite with a body and a collider, as the level's props are made.</summary>
	static GameObject Body(string name, float x, float y, string tag = null, bool kinematic = true, bool trigger = false, bool circle = false, GameObject parent = null, bool active = true)
	{
		// The sprite asset takes the object's name, and At places it in world coordinates, so x
		// and y are world positions even when a parent is given.
		GameObject g = Sprite(name, parent, name, active, tag).gameObject.At(x, y);
		// Kinematic bodies are moved by script and ignore forces; props that must fall or be
		// pushed pass false.
		g.AddComponent<Rigidbody2D>().isKinematic = kinematic;
		// A circle collider when circle is set, otherwise a box; the cast gives both branches one
		// type so isTrigger can be set once.
		Collider2D c = circle ? (Collider2D)g.AddComponent<CircleCollider2D>() : g.AddComponent<BoxCollider2D>();
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Level codes are the world plus a two-digit level, as registered in RegisterAll; any code not
	/// listed adds nothing beyond the level core. Level calls this last, so the lookups by name
	/// below find objects it already made.
	/// </summary>
	static void Contents(string level, GameObject player)
	{
		switch (level)
		{
			case "0101": FirstLevel(player); break;
			case "0102": SecondLevel(); break;
			case "0106": Hazards(); break;
			case "0107": Meteors(); break;
			case "0108": Movers(); break;
			case "0109": PowerUps(player); break;
			case "0121": BossRound1(player); break;
			case "0221": BossRound2(player); break;
			case "0321": BossRound3(player); break;
		}
	}

	static void FirstLevel(GameObject player)
	{
		Go("LoadScenceVideo").AddComponent<LoadScenceVideo>();
		// The robot component is switched off and the time stars hidden while the first tutorial
		// runs.
		player.GetComponent<Robot>().enabled = false;
		GameObject.Find("TimeStars").SetActive(false);
		CanvasTutorial tutorial = Ui("CanvasTutorial").AddComponent<CanvasTutorial>();
		tutorial.goButton = Ui("TutorialOK", tutorial.gameObject, false);
		tutorial.Text = Ui("TutorialText", tutorial.gameObject, false);
		tutorial.Tutorial = Ui("TutorialImage", tutorial.gameObject, false);
		// Unlike the other tutorial pieces, the panel has no parent and starts inactive.
		tutorial.Panel = Ui("TutorialPanel", null, false);
		tutorial.scriptRobot = player.GetComponent<Robot>();
		tutorial.goPause = GameObject.Find("Pause");
		// TimeStars was deactivated two steps up, and GameObject.Find returns only active objects,
		// so it cannot be used for this lookup.
		tutorial.goStars = Host.FindAny("TimeStars");
		FirstLevelTutorial first = Body("TutorialPuntos", 0, 0, "Puntos", trigger: true).AddComponent<FirstLevelTutorial>();
		first.goTap = Sprite("Tap").transform; first.goTapIT = Sprite("TapIt").transform;
		// The tap sprites start visible while both arrows start hidden.
		first.goArrow = Sprite("Arrow", active: false).transform; first.goArrow2 = Sprite("Arrow2", active: false).transform;
		first.tap1 = Ui("Tap1"); first.tap2 = Ui("Tap2"); first.tutorial1 = Ui("Tutorial1");
	}

	static void SecondLevel()
	{
		Level_2_Tutorial tutorial = Body("Tutorial2", 0, 0, trigger: true).AddComponent<Level_2_Tutorial>();
		tutorial.goArrow = Sprite("Arrow").transform;
		tutorial.goArrow2 = Sprite("Arrow2", active: false).transform;
	}

	static void Hazards()
	{
		// Each hazard is tagged with its own name and all four sit at (2, 3) as kinematic, solid
		// boxes.
		foreach (string t in new[] { "Ovni", "Gargantua", "MuerteFuego", "Muerte" }) Body(t, 2, 3, t);
		// The pull zone is a circle trigger on the same spot as the hazards.
		Body("GargantuaPull", 2, 3, trigger: true, circle: true).AddComponent<GargantuaControl>().fFuerza = 250;
		Laser("Laser", 8);
		GameObject miniLaser = Go("MiniLaser").At(-2.5f, 10);
		miniLaser.AddComponent<LineRenderer>();
		MiniLaserOnOff mini = miniLaser.AddComponent<MiniLaserOnOff>();
		// The mini laser spans x -2.5 to 2.5 at height 10, the same width the Laser helper uses.
		mini.tConnected = Go("MiniLaserEnd").At(2.5f, 10).transform; mini.EncendidoInicio = true; mini.fIntervaloOn = 2; mini.fIntervaloOff = 1; mini.fRetrasoOn = 2;
		Body("Muro", -2, 3, "PlayerSuelta");
		Body("Nube", -2, 1, trigger: true).AddComponent<DestroyMyself>();
		// The secret starts inactive; the trigger holds its reference and is the only link to it.
		GameObject hidden = Sprite("Secret", active: false).gameObject;
		Body("SecretTrigger", 0, 6, trigger: true).AddComponent<GameObjectActivateOnTrigger>().goActivate = hidden;
	}

	static GameObject Debris()
	{
		// A falling body is built and passed to Host.Prefab, and the Debris component goes on the
		// object Prefab returns.
		GameObject debris = Host.Prefab(Body("Debris", 0, 0, kinematic: false));
		debris.AddComponent<Debris>();
		return debris;
	}

	static GameObject Meteor(string name, string tag, float x, float y, bool active = true, GameObject parent = null)
	{
		// Meteors are non-kinematic solid circles, and each call makes a fresh debris object for
		// its MeteoritoDebris.
		GameObject m = Body(name, x, y, tag, false, circle: true, parent: parent, active: active);
		MeteoritoDebris d = m.AddComponent<MeteoritoDebris>();
		d.goDebris = Debris(); d.spSprite = Spr("MeteoritoDebris");
		return m;
	}

	static void Meteors()
	{
		// Camera.main is the camera Common tagged MainCamera; both falling meteors share it.
		Camera cam = Camera.main;
		Meteorito meteor = Meteor("Meteorito", "Meteorito", 0, 12).AddComponent<Meteorito>();
		meteor.fVelocidad = 3; meteor.cCamara = cam;
		MeteoritoDown down = Meteor("MeteoritoDown", "Meteorito", 0, 12).AddComponent<MeteoritoDown>();
		down.fVelocidad = 3; down.cCamara = cam;
		Meteor("MeteoritoFollow", "MeteoritoFollow", 2, 3).AddComponent<MeteoritoFollow>().fSpeed = 1;
		GameObject plus = Meteor("MeteoritoPlus", "Meteorito", -2, 3);
		meteoritoPlus p = plus.AddComponent<meteoritoPlus>();
		p.spMeteoritoPlusCrash = Spr("MeteoritoPlusCrash"); p.bDestroy = true;
		// All three big-meteor fields point at one and the same object.
		p.MeteoritoBig1 = p.MeteoritoBig2 = p.MeteoritoBig3 = Host.Prefab(Body("MeteoritoBig", 0, 0, "Meteorito", false, circle: true));
		meteoritoPlusMovement move = plus.AddComponent<meteoritoPlusMovement>();
		move.fDireccionx = 0.5f; move.fTiempoGiro = 1;
		// The pool's template meteor is built inactive, and the pool gets it with a count of 3.
		GameObject pooled = Host.Prefab(Meteor("MeteoritoPool", "Meteorito", 0, 0, false));
		pooled.AddComponent<Meteorito>().fVelocidad = 2;
		PoolObjetos pool = Go("Pool").AddComponent<PoolObjetos>();
		pool.goObjeto = pooled; pool.iCantidad = 3;
		GameObject rock = Body("Asteroid", 2, 0, circle: true);
		rock.AddComponent<AutoRotation>();
		rock.AddComponent<DisableColliderInvisible>();
		rock.AddComponent<DesactivarDesaparecer>();
		// All three size power-ups share the point (2, -4).
		SizePowerUps(2, -4);
	}

	static void Movers()
	{
		// The turbo direction marker sits at (0, 3), two units above the turbo pad at (0, 1).
		GameObject direction = Go("TurboDirection").At(0, 3);
		AddTurbo turbo = Body("Turbo", 0, 1, trigger: true).AddComponent<AddTurbo>();
		turbo.DirectionTurbo = direction; turbo.fForce = 10; turbo.fTiempo = 0.5f;
		GameObject exit = Go("TeleportExit").At(-2, 8);
		Body("Teleport", 2, 1, trigger: true, circle: true).AddComponent<TeleportControl>().tConnectedTeleport = exit.transform;
		// Each spike wall ends one unit toward the centre: the left one goes from -2.5 to -1.5
		// with fRight true, the right one from 2.5 to 1.5 with fRight false.
		foreach ((string name, float x, bool right) in new[] { ("SpikesLeft", -2.5f, true), ("SpikesRight", 2.5f, false) })
		{
			MoveWallSpikes spikes = Body(name, x, 5, "MoveSpikes", trigger: true).AddComponent<MoveWallSpikes>();
			spikes.tFinalPosition = Go(name + "End").At(x + (right ? 1 : -1), 5).transform;
			spikes.fVelocidad = 10; spikes.fRight = right;
		}
		ShieldOvni ovni = Body("ShieldOvni", -1, 6, "OvniShield").AddComponent<ShieldOvni>();
		ovni.fEscalaFinal = 2; ovni.fFuerza = 5;
		// Made through Meteor, so this follower also brings its own debris object.
		Meteor("MeteoritoFollow", "MeteoritoFollow", -2, 3).AddComponent<MeteoritoFollow>().fSpeed = 1;
		Body("ShieldOvniBouncy", 1, 6).AddComponent<ShieldOvniBouncy>().fEscalaFinal = 2;
		Body("Flubber", 0, -4).AddComponent<Flubber>();
		Body("Pipe", -2, 7, "PipeMove").AddComponent<PipeMove>();
		Body("PipeFree", 2, 7, "Pipe", false).AddComponent<PipeMoveNotKinematic>();
		MoverRigidBody mover = Body("Mover", 0, 9).AddComponent<MoverRigidBody>();
		mover.speedX = 0.01f;
		MoveUpDown upDown = Body("UpDown", 1, 9).AddComponent<MoveUpDown>();
		upDown.fDirecciony = 1; upDown.fTiempoGiro = 0.5f;
		RotateAround around = Body("Satellite", 2, 10).AddComponent<RotateAround>();
		// The planet is at (0, 10) and the satellite at (2, 10), so it circles at a radius of 2.
		around.tTarget = Go("Planet").At(0, 10).transform; around.iSpeed = 90;
		Body("Rotor", -1, 10).AddComponent<sObjectRotate>().speed = 2;
		RotatePush push = Body("Wheel", 1, 11, kinematic: false).AddComponent<RotatePush>();
		push.num1 = 10; push.num2 = 20;
		RandomSprite random = Sprite("Star").gameObject.AddComponent<RandomSprite>();
		random.sSprite1 = Spr("Star1"); random.sSprite2 = Spr("Star2"); random.sSprite3 = Spr("Star3");
		// This second camera is not tagged MainCamera, so Camera.main still returns the one from
		// Common.
		GameObject cam = Go("FollowCamera").At(0, 0);
		cam.AddComponent<Camera>();
		CameraFollowObject follow = cam.AddComponent<CameraFollowObject>();
		// Find by name resolves to the UpDown body made above; it must stay the only active object
		// with that name.
		follow.tcameraTarget = GameObject.Find("UpDown").transform; follow.rbcameraTarget = GameObject.Find("UpDown").GetComponent<Rigidbody2D>();
		SizePowerUps(2, -4);
		Body("StopMoon", 0, 5.5f, "StopMoon", trigger: true);
	}

	static void SizePowerUps(float x, float y)
	{
		// The three size power-ups are placed on the same point, one over another.
		foreach (string pu in new[] { "PUBig", "PUSmall", "PUDefault" }) PowerUp(pu, x, y);
	}

	/// <summary>A size power-up in its bubble.</summary>
	static GameObject PowerUp(string pu, float x, float y)
	{
		// Every size power-up is a circle trigger tagged "PU", whatever its kind.
		GameObject g = Body(pu, x, y, "PU", trigger: true, circle: true);
		BubbleEffect bubble = g.AddComponent<BubbleEffect>();
		// The bubble is a hidden child; Sprite does not call At, so with local values kept it sits
		// at the power-up's centre. Its transform and renderer are cached beside it.
		bubble.goBubble = Sprite("Bubble", g, active: false).gameObject;
		bubble.tBubble = bubble.goBubble.transform; bubble.spBubble = bubble.goBubble.GetComponent<SpriteRenderer>();
		return g;
	}

	static void PowerUps(GameObject player)
	{
		SizePowerUps(2, 0);
		Body("RobotShield", -2, 0, "RobotShield", trigger: true, circle: true);
		Body("Teleport", -2, 2, trigger: true, circle: true).AddComponent<TeleportControl>().tConnectedTeleport = Go("TeleportExit").At(2, 9).transform;
		Laser("Laser", 10);
		Body("Ovni", 2, 4, "Ovni");
		ShieldBig big = Body("ShieldBig", 0, 6, trigger: true, circle: true).AddComponent<ShieldBig>();
		big.fEscalaFinal = 3; big.spRender = big.GetComponent<SpriteRenderer>();
		big.gameObject.layer = 10;
		LearnShield learn = Body("LearnShield", 0, 8, trigger: true).AddComponent<LearnShield>();
		learn.goRobot = player;
		learn.goArrow1 = Sprite("LearnArrow1").gameObject; learn.goArrow2 = Sprite("LearnArrow2").gameObject;
		learn.goTap = Sprite("LearnTap", active: false).gameObject; learn.ShieldsBoton = Ui("ShieldsButton");

		// Unlike the player's kinematic props, the companion is non-kinematic, so physics moves
		// it.
		GameObject friend = Body("RobotFriend", 1.5f, -2, "RobotFriend", false);
		friend.layer = 9;
		RobotFriend rf = friend.AddComponent<RobotFriend>();
		rf.fFuerza = 5;
		// The flame is an inactive child tagged Flame that uses the "Flame" sprite.
		rf.goLlama = Sprite("FriendLlama", friend, "Flame", false, "Flame").gameObject;
		rf.goLlama.AddComponent<Llama>();
		foreach (string side in new[] { "Right", "Left" })
		{
			// At uses world coordinates, so each arm lands on the companion's own point (1.5, -2).
			GameObject arm = Body("Friend" + side + "Arm", 1.5f, -2, "Arms", false, parent: friend);
			// One hinge per arm is added to the companion, so it ends with two, each tied to one
			// arm's body.
			friend.AddComponent<HingeJoint2D>().connectedBody = arm.GetComponent<Rigidbody2D>();
			// The arm's own hinge and box collider start disabled.
			arm.AddComponent<HingeJoint2D>().enabled = false;
			arm.GetComponent<BoxCollider2D>().enabled = false;
			RobotArm ra = arm.AddComponent<RobotArm>();
			// Body gave each arm a box collider, which the branch stores with the arm script on
			// the matching side.
			if (side == "Right") { rf.sRightArm = ra; rf.bcRightArm = arm.GetComponent<BoxCollider2D>(); }
			else { rf.sLeftArm = ra; rf.bcLeftArm = arm.GetComponent<BoxCollider2D>(); }
		}
		GameObject other = Body("RobotMove", -1.5f, -3, "RobotFriend", false);
		// RobotMove gets an AudioSource on its object before its component is added.
		other.AddComponent<AudioSource>();
		RobotMove move = other.AddComponent<RobotMove>();
		move.fFuerza = 5;
		move.goLlama = Sprite("MoveLlama", other, "Flame", false, "Flame").gameObject;
		move.goLlama.AddComponent<Llama>();
	}

	static Rigidbody2D[] Teeth(GameObject boss)
	{
		Rigidbody2D[] teeth = new Rigidbody2D[3];
		for (int i = 0; i < 3; i++)
		{
			// Teeth sit at x = i - 1, so -1, 0 and 1, half a unit below the boss; for a boss at y
			// 7 that is y 6.5.
			GameObject tooth = Body("Tooth" + (i + 1), i - 1, boss.transform.position.y - 0.5f, parent: boss);
			tooth.AddComponent<FinalBossTooth>();
			teeth[i] = tooth.GetComponent<Rigidbody2D>();
		}
		return teeth;
	}

	static GameObject[] Minions(GameObject boss, GameObject player, int n)
	{
		GameObject[] minions = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			// Minions start inactive on the boss's world position, as falling bodies tagged Ovni,
			// numbered from 1.
			minions[i] = Body("MiniAlienAttack" + (i + 1), boss.transform.position.x, boss.transform.position.y, "Ovni", false, active: false);
			MiniAlienAttack attack = minions[i].AddComponent<MiniAlienAttack>();
			attack.tRobot = player.transform; attack.tBoss = boss.transform; attack.fVelocidad = 3;
		}
		return minions;
	}

	static void BossRound1(GameObject player)
	{
		// Round one's boss is a kinematic trigger at (0, 7), with legs placed one unit below.
		GameObject boss = Body("FinalBoss", 0, 7, trigger: true);
		FinalBossControl control = boss.AddComponent<FinalBossControl>();
		Rigidbody2D[] teeth = Teeth(boss);
		control.gotooth1 = teeth[0]; control.gotooth2 = teeth[1]; control.gotooth3 = teeth[2];
		control.goLegs = Sprite("FinalBossLegs").gameObject.At(0, 6);
		control.goLegs.AddComponent<PolygonCollider2D>();
		control.goRobot = player;
		control.goMiniAliens = Go("MiniAliens");
		GameObject[] m = Minions(boss, player, 3);
		control.goMiniAlienAttack1 = m[0]; control.goMiniAlienAttack2 = m[1]; control.goMiniAlienAttack3 = m[2];
		control.sprSprite = boss.GetComponent<SpriteRenderer>();
		control.spMouth = Spr("BossMouth"); control.spNormal = Spr("FinalBoss");
		(string, string, float, float)[] ufos = { ("UFOBOSSGround", "y", 0, 1), ("UFOBOSSLeft", "x1", 1, 0), ("UFOBOSSRight", "x", -1, 0) };
		GameObject[] u = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// From the table, the ground UFO starts at (0, -7), the left at (-4, 0) and the right
			// at (4, 0); each gets its direction string and move values as listed.
			u[i] = Body(ufos[i].Item1, i == 1 ? -4 : i == 2 ? 4 : 0, i == 0 ? -7 : 0, "Ovni", active: false);
			UFOBoss ufo = u[i].AddComponent<UFOBoss>();
			ufo.direccion = ufos[i].Item2; ufo.moveHorizontal = ufos[i].Item3; ufo.moveVertical = ufos[i].Item4;
		}
		control.UFOBOSSGround = u[0]; control.UFOBOSSLeft = u[1]; control.UFOBOSSRight = u[2];
		// Light and Music come from Level; GetComponent on a failed Find throws, so they must
		// exist and be active.
		control.Luz = GameObject.Find("Light").GetComponent<Light>();
		control.asMusic = GameObject.Find("Music").GetComponent<AudioSource>();
		control.acMenuMusic = Resources.Load<AudioClip>("Audio/Music/Menu");
		// The chase pieces and legs are made at the origin with no positions set.
		FinalBossChase chase = Sprite("FinalBossChase").gameObject.AddComponent<FinalBossChase>();
		chase.spRender = chase.GetComponent<SpriteRenderer>();
		chase.BocaAbierta = Spr("BossMouth"); chase.BocaCerrada = Spr("FinalBoss");
		chase.tLegs = Go("ChaseLegs").transform;
		chase.MiniAlien1 = Go("ChaseAlien1").transform; chase.MiniAlien2 = Go("ChaseAlien2").transform;
		chase.MiniAlien3 = Go("ChaseAlien3").transform; chase.MiniAlien4 = Go("ChaseAlien4").transform;
	}

	static void BossRound2(GameObject player)
	{
		// Round two's boss is at (0, -12); boss levels move Bottom to -40, leaving room below it.
		GameObject boss = Body("FinalBoss2", 0, -12, trigger: true);
		FinalBossRound2Control control = boss.AddComponent<FinalBossRound2Control>();
		Rigidbody2D[] teeth = Teeth(boss);
		control.gotooth1 = teeth[0]; control.gotooth2 = teeth[1]; control.gotooth3 = teeth[2];
		control.goLegs = Sprite("FinalBossLegs").gameObject.At(0, -13);
		control.goLegs.AddComponent<PolygonCollider2D>();
		// The legs get their turning component, which the control keeps.
		control.sLegsGiran = control.goLegs.AddComponent<FinalBossLegs>();
		control.goRobot = player;
		GameObject[] m = Minions(boss, player, 2);
		control.goMiniAlienAttack1 = m[0]; control.goMiniAlienAttack2 = m[1];
		// The circle and both phase holders start inactive.
		control.goCirculoAlien = Go("CirculoAlien", active: false);
		control.goFase2 = Go("Fase2", active: false);
		control.goFase3 = Go("Fase3", active: false);
		control.sprSprite = boss.GetComponent<SpriteRenderer>();
		control.spMouth = Spr("BossMouth"); control.spNormal = Spr("FinalBoss2");
		control.Luz = GameObject.Find("Light").GetComponent<Light>();
		control.asMusic = GameObject.Find("Music").GetComponent<AudioSource>();
		control.acMenuMusic = Resources.Load<AudioClip>("Audio/Music/Menu");
		control.goTop = GameObject.Find("Top").transform; control.goBottom = GameObject.Find("Bottom").transform;
		// Two boss lasers run at heights 2 and 3.
		control.goLaser = Laser("BossLaser1", 2); control.goLaser2 = Laser("BossLaser2", 3);
		for (int i = 0; i < 8; i++)
		{
			// Eight mini UFOs at x = i - 3.5, from -3.5 to 3.5 at y 4; as children of the inactive
			// Fase2 they stay hidden until it is switched on.
			GameObject minion = Body("MiniOvni", i - 3.5f, 4, "Ovni", parent: control.goFase2);
			minion.AddComponent<FinalBoss2MiniOvniAI>().sBoss = control;
		}
		GameObject rock = Meteor("BossMeteor", "Meteorito", 3, 5, parent: control.goFase2);
		rock.AddComponent<FinalBossRound2MeteoritoAI>();
		// The row of fire sits at height 12 under Fase3, and its six meteors run from x -2.5 to
		// 2.5.
		GameObject row = Body("FilaFuego", 0, 12, kinematic: true, parent: control.goFase3);
		FinalBoss2Filafuego fila = row.AddComponent<FinalBoss2Filafuego>();
		fila.fVelocidad = 2;
		fila.FilaMeteoritos = new GameObject[6];
		for (int i = 0; i < 6; i++) fila.FilaMeteoritos[i] = Body("FilaMeteorito" + i, i - 2.5f, 12, "MuerteFuego", parent: row);
		AddTurbo turbo = Body("BossTurbo", 0, 0, trigger: true).AddComponent<AddTurbo>();
		// At returns the object itself, so DirectionTurbo receives the marker two units above the
		// pad.
		turbo.DirectionTurbo = Go("BossTurboDirection").At(0, 2); turbo.fForce = 8; turbo.fTiempo = 0.5f;
		control.sTurbo = turbo;
		// The control and the turbo AI share one AddTurbo.
		turbo.gameObject.AddComponent<FinalBoss2TurboAI>().sTurbo = turbo;
		FinalBoss2PUBigAI bigAI = PowerUp("PUBig", 2, -8).AddComponent<FinalBoss2PUBigAI>();
		// The big power-up gets the control's bottom marker and fPos -10.
		bigAI.goBottom = control.goBottom; bigAI.fPos = -10;
		foreach ((string t, float x, float y, float exitX, float exitY) in new[] { ("Teleporter_A", -2f, -3f, 0f, -9f),
			("Teleporter_B", 2f, -11f, -2f, -6f), ("Teleporter_C", -2f, -12f, 0f, -8f), ("Teleporter_D", 2f, -6f, 0f, 4f), ("Teleporter_E", -2f, 6f, 0f, 10f) })
		{
			// Each teleporter sends to its own exit, so Teleporter_B at (2, -11) leads to (-2,
			// -6).
			GameObject tp = Body(t, x, y, trigger: true, circle: true);
			tp.AddComponent<TeleportControl>().tConnectedTeleport = Go(t + "Exit").At(exitX, exitY).transform;
			FinalBossRound2TeleportAI ai = tp.AddComponent<FinalBossRound2TeleportAI>();
			// Every teleporter AI shares the control's top and bottom markers and the main camera.
			ai.goTop = control.goTop; ai.goBottom = control.goBottom; ai.goCamera = Camera.main.transform;
		}
	}

	static void BossRound3(GameObject player)
	{
		// Round three's boss is a falling circle trigger given mass 75 and drag 0.2.
		GameObject boss = Body("FinalBoss3", 0, 3, trigger: true, circle: true, kinematic: false);
		boss.GetComponent<Rigidbody2D>().mass = 75; boss.GetComponent<Rigidbody2D>().drag = 0.2f;
		// A second, box trigger collider goes on the boss beside the circle that Body added.
		boss.AddComponent<BoxCollider2D>().isTrigger = true;
		FinalBossRound3Control control = boss.AddComponent<FinalBossRound3Control>();
		Rigidbody2D[] teeth = Teeth(boss);
		control.gotooth1 = teeth[0]; control.gotooth2 = teeth[1]; control.gotooth3 = teeth[2];
		control.rbRobot = player.GetComponent<Rigidbody2D>();
		// The legs have no At call, so they stay at the origin.
		control.goLegs = Sprite("FinalBossLegs").gameObject;
		control.goLegs.AddComponent<PolygonCollider2D>();
		GameObject[] m = Minions(boss, player, 3);
		control.goMiniAlienAttack1 = m[0]; control.goMiniAlienAttack2 = m[1]; control.goMiniAlienAttack3 = m[2];
		control.goFase2 = Go("Fase2", active: false);
		control.goFase3 = Go("Fase3", active: false);
		control.Luz = GameObject.Find("Light").GetComponent<Light>();
		control.sprSprite = boss.GetComponent<SpriteRenderer>();
		control.spMouth = Spr("BossMouth"); control.spNormal = Spr("FinalBoss3");
		control.goTop = GameObject.Find("Top").transform; control.goBottom = GameObject.Find("Bottom").transform;
		control.fSpeed = 2;
		// The shield is a falling child circle placed on the boss's own point (0, 3).
		GameObject shield = Body("BossShield", 0, 3, kinematic: false, circle: true, parent: boss);
		shield.AddComponent<AudioSource>();
		FinalBoss3ShieldOvni shieldOvni = shield.AddComponent<FinalBoss3ShieldOvni>();
		shieldOvni.goBoss = boss; shieldOvni.fEscalaFinal = 2; shieldOvni.fFuerza = 5;
		control.goShield = shield;
		control.cCamara = Camera.main;
		// The meteor follower starts inactive at (2, 12), with its own debris.
		control.goMeteorito = Meteor("BossMeteorito", "MeteoritoFollow", 2, 12, false);
		control.goMeteorito.AddComponent<MeteoritoFollow>().fSpeed = 1;
		// The sword starts hidden and is tagged Muerte; its blade child sits at its centre.
		control.goSword = Body("Sword", 0, 9, "Muerte", active: false);
		Sprite("SwordBlade", control.goSword);
		control.goFinalBossAtract = Go("FinalBossAtract");
		control.AtractSword = Go("AtractSword");
		control.asMusic = GameObject.Find("Music").GetComponent<AudioSource>();
		control.acMenuMusic = Resources.Load<AudioClip>("Audio/Music/Menu");
		GameObject small = Body("Small", 1, 1, active: false);
		// Teleporter_A goes under Fase2 and Teleporter_E under Fase3, so each appears with its
		// phase; both exit at (0, 4).
		foreach ((string t, GameObject parent) in new[] { ("Teleporter_A", control.goFase2), ("Teleporter_E", control.goFase3) })
		{
			GameObject tp = Body(t, 0, 0, trigger: true, parent: parent);
			tp.AddComponent<TeleportControl>().tConnectedTeleport = Go(t + "Exit").At(0, 4).transform;
			finalbossround3telepor tele = tp.AddComponent<finalbossround3telepor>();
			tele.goMeteorito = control.goMeteorito; tele.goSmall = small; tele.sBoss = control; tele.goSword = control.goSword;
			// The name decides which phase field of the control receives the teleporter.
			if (t == "Teleporter_A") control.tFase2Teleporter = tp.transform; else control.tFase3Teleporter = tp.transform;
		}
		Body("Pinchos", 0, -5, "Muerte");
		Body("StopMoon", 0, 0.5f, "StopMoon", trigger: true);
	}

	/// <summary>
	/// Laser runs from x -2.5 to 2.5 at the given height; only the start object is returned, and
	/// its end is reached through tConnected.
	/// </summary>
	static GameObject Laser(string name, float y)
	{
		GameObject laser = Go(name).At(-2.5f, y);
		laser.AddComponent<LineRenderer>();
		laser.AddComponent<LaserControl>().tConnected = Go(name + "End").At(2.5f, y).transform;
		return laser;
	}
}
