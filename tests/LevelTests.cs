/*
 * Checks the level contents one behaviour at a time. Each test opens a World and enters the level
 * that holds the object under test. It then provokes the object with touch, part, move, tap, key
 * or stick commands and timed waits. Finally it reads physics bodies, transforms, sprites, active
 * flags and the static game state; Rb fetches an object's Rigidbody2D.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>The jobs of the levels' contents: hazards, power-ups, the companion, the bosses, tutorials and effects.</summary>
public class LevelTests
{
	static Rigidbody2D Rb(string name) { return Obj(name).GetComponent<Rigidbody2D>(); }

	/// <summary>
	/// Each hazard kills after a delay: the run is still on 0.2 s after the touch, and over, with
	/// one death saved, 2 s later.
	/// </summary>
	[Theory]
	[InlineData("Ovni")]
	[InlineData("Gargantua")]
	[InlineData("MuerteFuego")]
	[InlineData("Muerte")]
	public void Hazard_hits_kill_the_robot_and_end_the_run(string hazard)
	{
		using (World w = new World())
		{
			w.In("0106").Do("touch Player " + hazard, "wait 0.2");
			Assert.True(GameManager.bGame);
			w.Do("wait 2");
			Assert.False(GameManager.bGame);
			Assert.Equal(1, Pref("Deaths"));
		}
	}

	[Fact]
	public void Gargantua_pulls_the_robot_by_its_legs()
	{
		using (World w = new World())
		{
			// Only a leg touches the pull zone, yet after 0.5 s the whole robot must be moving
			// right and up.
			w.In("0106").Do("touch LeftLeg GargantuaPull", "wait 0.5");
			Assert.True(Rb("Player").velocity.x > 0.3f && Rb("Player").velocity.y > 0.8f);
		}
	}

	[Fact]
	public void Lasers_kill_what_crosses_the_beam()
	{
		using (World w = new World())
		{
			// Lasers leave the robot alone at its start for 1 s. Moved 8 up into a beam, it dies
			// within 2 s with the laser death sound.
			w.In("0106").Do("wait 1");
			Assert.True(GameManager.bGame);
			w.Do("move Player 0 8", "wait 2");
			Assert.False(GameManager.bGame);
			Assert.True(Printed("plays MuerteLaser"));
		}
	}

	[Fact]
	public void Meteors_knock_carried_mini_robots_loose_and_leave_debris()
	{
		using (World w = new World())
		{
			// A carried (connected) mini robot comes off when a meteor hits the robot. The hit
			// spawns a Debris clone but does not end the run. Meteorito, moved twice to (0, -10),
			// must stay within 0.5 of that point.
			w.In("0107").Do("touch RightArm miniRobot");
			Assert.True(Obj("miniRobot").GetComponent<miniRobot>().connected);
			w.Do("touch Player MeteoritoFollow");
			Assert.False(Obj("miniRobot").GetComponent<miniRobot>().connected);
			Assert.NotNull(GameObject.Find("Debris(Clone)"));
			Assert.True(GameManager.bGame);
			w.Do("move Meteorito 0 -10", "wait 0.02", "move Meteorito 0 -10", "wait 0.1");
			Assert.True(Vector2.Distance(new Vector2(0, -10), Obj("Meteorito").transform.position) < 0.5f);
		}
	}

	[Fact]
	public void Turbo_teleport_and_saucer_move_the_robot()
	{
		using (World w = new World())
		{
			// Turbo pushes the robot up faster than 5 and sets Robot.delay, and Teleport puts it
			// at (-2, 8, 0). After 0.7 s a saucer touch sends it downward. Mover keeps moving
			// right and UpDown moves too over 0.3 s.
			w.In("0108").Do("touch Player Turbo", "wait 0.1");
			Assert.True(Rb("Player").velocity.y > 5);
			Assert.True(Robot.delay);
			w.Do("part Player Turbo", "touch Player Teleport");
			Assert.Equal(new Vector3(-2, 8, 0), Obj("Player").transform.position);
			w.Do("wait 0.7", "move Player -1 5", "touch Player ShieldOvni");
			Assert.True(Rb("Player").velocity.y < 0);
			float x = Obj("Mover").transform.position.x, y = Obj("UpDown").transform.position.y;
			w.Do("wait 0.3");
			Assert.True(Obj("Mover").transform.position.x > x);
			Assert.NotEqual(y, Obj("UpDown").transform.position.y);
			// The saucer shield knocks a meteor down faster than 1 and grows above scale 1.
			w.Do("touch ShieldOvni MeteoritoFollow", "wait 0.05");
			Assert.True(Rb("MeteoritoFollow").velocity.y < -1);
			Assert.True(Obj("ShieldOvni").transform.localScale.x > 1);
			// Deaths is written straight to the prefs before RestartLevel. After two shield
			// touches on the spikes and 3.5 s, SpikesLeft must be moving.
			PlayerPrefs.SetInt("Deaths", 3);
			w.Do("click _GameManager RestartLevel", "wait 1", "touch Shield SpikesLeft", "part Shield SpikesLeft", "wait 0.3", "touch Shield SpikesLeft", "part Shield SpikesLeft", "wait 3.5");
			x = Obj("SpikesLeft").transform.position.x;
			w.Do("wait 0.2");
			Assert.NotEqual(x, Obj("SpikesLeft").transform.position.x);
		}
	}

	[Fact]
	public void Power_ups_change_the_robot_and_tell_the_meteors()
	{
		using (World w = new World())
		{
			// PUBig sets the robot's mass to 50 and tells the meteors, giving MeteoritoPlus 50 and
			// MeteoritoFollow 10. It swaps in the big sprites at scale 1.5, hides the hat and
			// shows Bubble. PUSmall gives mass 0.5 and disables the right arm's collider.
			// PUDefault restores mass 1, MeteoritoPlus 2000 and the hat.
			w.In("0107").Do("touch Player PUBig");
			Assert.Equal(50, Rb("Player").mass);
			Assert.Equal(50, Rb("MeteoritoPlus").mass);
			Assert.Equal(10, Rb("MeteoritoFollow").mass);
			Assert.Equal("RobotBigLeg", Obj("LeftLeg").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(1.5f, Obj("Player").transform.localScale.x);
			Assert.Equal("RobotBigBody", Obj("Player").GetComponent<SpriteRenderer>().sprite.name);
			Assert.False(Active("Hat"));
			Assert.True(Active("Bubble"));
			w.Do("touch Player PUSmall");
			Assert.Equal(0.5f, Rb("Player").mass);
			Assert.False(Obj("RightArm").GetComponent<BoxCollider2D>().enabled);
			w.Do("touch Player PUDefault");
			Assert.Equal(1, Rb("Player").mass);
			Assert.Equal(2000, Rb("MeteoritoPlus").mass);
			Assert.True(Active("Hat"));
		}
	}

	[Fact]
	public void Shield_pickup_takes_one_hit_then_the_robot_blinks_unprotected()
	{
		using (World w = new World())
		{
			// The shield takes the saucer hit and disappears. bProtected stays true for a blink
			// period that ends within 2 s of the hit, and the run goes on.
			w.In("0109").Do("touch Player RobotShield", "wait 0.1");
			Assert.True(Active("Shield"));
			Assert.True(RobotPowerUps.bProtected);
			w.Do("touch Player Ovni", "wait 0.5");
			Assert.False(Active("Shield"));
			Assert.True(RobotPowerUps.bProtected);
			w.Do("wait 1.5");
			Assert.False(RobotPowerUps.bProtected);
			Assert.True(GameManager.bGame);
		}
	}

	[Fact]
	public void Shield_big_grows_while_the_robot_is_inside()
	{
		using (World w = new World())
		{
			// ShieldBig reaches scale 3 within 0.5 s of the robot entering, and is back to 1
			// within 0.5 s of it leaving.
			w.In("0109").Do("touch Player ShieldBig", "wait 0.5");
			Assert.Equal(3, Obj("ShieldBig").transform.localScale.x);
			w.Do("part Player ShieldBig", "wait 0.5");
			Assert.Equal(1, Obj("ShieldBig").transform.localScale.x);
		}
	}

	[Fact]
	public void Companion_robot_wakes_on_touch_follows_taps_and_its_death_does_not_end_the_game()
	{
		using (World w = new World())
		{
			// The companion ignores taps until the robot touches it; after that, taps move it too.
			// Its coin counts toward the shared counter, and its teleport target is (2, 9, 0). Its
			// laser death plays its own sound and hides it without ending the run.
			w.In("0109").Do("tap 360 1000");
			Assert.Equal(Vector2.zero, Rb("RobotFriend").velocity);
			w.Do("wait 0.5", "touch Player RobotFriend", "tap 360 1000");
			Assert.NotEqual(Vector2.zero, Rb("RobotFriend").velocity);
			w.Do("touch RobotFriend Coin");
			Assert.Equal("1", Text("CoinsText"));
			w.Do("touch RobotFriend Teleport");
			Assert.Equal(new Vector3(2, 9, 0), Obj("RobotFriend").transform.position);
			w.Do("move RobotFriend 0 10", "wait 2");
			Assert.True(Printed("plays MuerteLaserFriend"));
			Assert.False(Active("RobotFriend"));
			Assert.True(GameManager.bGame);
		}
	}

	[Fact]
	public void Robot_move_thrusts_on_taps_and_on_the_gamepad_button()
	{
		using (World w = new World())
		{
			// With the stick right, the button moves RobotMove right and shows its flame. With the
			// stick centred, the velocity must still be a number, not NaN.
			w.In("0109").Do("stick 1 0", "key JoystickButton0");
			Assert.True(Rb("RobotMove").velocity.x > 0);
			Assert.True(Active("MoveLlama"));
			w.Do("stick 0 0", "key JoystickButton0");
			Assert.False(float.IsNaN(Rb("RobotMove").velocity.x));
		}
	}

	[Fact]
	public void Boss_round_1_spits_minions_and_dies_after_three_hits()
	{
		using (World w = new World())
		{
			// Minions appear by 3.5 s. Each body hit advances the boss: the first makes Tooth1
			// non-kinematic and shows UFOBOSSGround, the second shows UFOBOSSLeft, and the third
			// kills it within 3 s with the death sound.
			w.In("0121").Do("wait 3.5");
			Assert.True(Active("MiniAlienAttack1"));
			w.Do("touch Player FinalBoss", "part Player FinalBoss", "wait 1");
			Assert.False(Rb("Tooth1").isKinematic);
			Assert.True(Active("UFOBOSSGround"));
			w.Do("touch Player FinalBoss", "part Player FinalBoss", "wait 1");
			Assert.True(Active("UFOBOSSLeft"));
			w.Do("touch Player FinalBoss", "wait 3");
			Assert.False(Active("FinalBoss"));
			Assert.True(Printed("plays BossMuere"));
		}
	}

	[Fact]
	public void Boss_round_2_lasers_go_off_after_eight_minions()
	{
		using (World w = new World())
		{
			// The first hit starts phase 2 and drops the teeth. Calling Tocado on BossMeteor
			// directly must leave its speed unchanged to one decimal, and a meteor hit frees the
			// carried mini robot. Eight minion hits on the meteor and 1.5 s turn both lasers off;
			// two more body hits bring phase 3, then the end.
			w.In("0221").Do("touch Player FinalBoss2", "part Player FinalBoss2", "wait 1");
			Assert.True(Active("Fase2"));
			Assert.False(Rb("Tooth1").isKinematic);
			float speed = Rb("BossMeteor").velocity.magnitude;
			Obj("BossMeteor").GetComponent<FinalBossRound2MeteoritoAI>().Tocado();
			w.Do("wait 1");
			Assert.Equal(speed, Rb("BossMeteor").velocity.magnitude, 1);
			w.Do("touch RightArm miniRobot", "touch Player BossMeteor", "part Player BossMeteor");
			Assert.False(Obj("miniRobot").GetComponent<miniRobot>().connected);
			for (int i = 1; i <= 8; i++) w.Do("touch MiniOvni BossMeteor", "part MiniOvni BossMeteor", "wait 1");
			w.Do("wait 1.5");
			Assert.False(Active("BossLaser1"));
			Assert.False(Active("BossLaser2"));
			w.Do("touch Player FinalBoss2", "part Player FinalBoss2", "wait 2");
			Assert.True(Active("Fase3"));
			w.Do("touch Player FinalBoss2", "wait 3");
			Assert.False(Active("FinalBoss2"));
		}
	}

	[Fact]
	public void Boss_round_3_takes_three_hits_between_its_spikes()
	{
		using (World w = new World())
		{
			// FinalBoss3 is kinematic at 1.5 s. At 2.7 s its velocity has a positive dot product
			// with the vector to the robot, so it heads toward it. Each of two rounds hits the
			// spikes with the shield, then the boss; after that comes phase 3, and a third hit
			// kills it.
			w.In("0321").Do("wait 1.5");
			Assert.True(Rb("FinalBoss3").isKinematic);
			w.Do("wait 1.2");
			Vector2 toRobot = Obj("Player").transform.position - Obj("FinalBoss3").transform.position, v = Rb("FinalBoss3").velocity;
			Assert.True(v.x * toRobot.x + v.y * toRobot.y > 0);
			for (int hit = 1; hit <= 2; hit++)
				w.Do("touch BossShield Pinchos", "part BossShield Pinchos", "wait 0.3", "touch Player FinalBoss3", "part Player FinalBoss3", "wait 4");
			Assert.True(Active("Fase3"));
			w.Do("touch Player FinalBoss3", "wait 3");
			Assert.False(Active("FinalBoss3"));
			Assert.True(Printed("plays BossMuere"));
		}
	}

	[Fact]
	public void Tutorials_hold_the_robot_and_move_their_hints()
	{
		// Taps do nothing until the tutorial panel, shown by 1 s, is dismissed; then the robot
		// rises and the star timer shows. TutorialPuntos shows Arrow, and in 0102 Tutorial2 swaps
		// it for Arrow2. In 0109 LearnShield holds the robot kinematic until its own click.
		using (World w = new World(new Dictionary<string, int> { { "VideoInicio", 1 } }))
		{
			w.In("0101").Do("tap 360 1000");
			Assert.Equal(Vector2.zero, Rb("Player").velocity);
			w.Do("wait 1");
			Assert.True(Active("TutorialPanel"));
			w.Do("click CanvasTutorial OnClick", "wait 0.1", "tap 360 1000");
			Assert.True(Rb("Player").velocity.y > 0);
			Assert.True(Active("TimeStars"));
			w.Do("touch Player TutorialPuntos");
			Assert.True(Active("Arrow"));
			w.In("0102").Do("touch Player Tutorial2");
			Assert.False(Active("Arrow"));
			Assert.True(Active("Arrow2"));
			w.In("0109").Do("touch Player LearnShield");
			Assert.True(Rb("Player").isKinematic);
			w.Do("click LearnShield OnClick");
			Assert.False(Rb("Player").isKinematic);
		}
	}

	[Fact]
	public void Screen_fitting_and_effects()
	{
		using (World w = new World())
		{
			// On the stub's 720×1280 screen, the title camera's field of view is 20 × (16/9) /
			// (720/1280) ≈ 63.21. TapToPlay's text flips its enabled flag within 0.35 s, and Play
			// is scaled above 1.
			w.Do("wait 3");
			Assert.Equal(20 * 16f / 9f / (720f / 1280f), Camera.main.fieldOfView, 2);
			bool shown = Obj("TapToPlay").GetComponent<Text>().enabled;
			w.Do("wait 0.35");
			Assert.NotEqual(shown, Obj("TapToPlay").GetComponent<Text>().enabled);
			Assert.True(Obj("Play").transform.localScale.x > 1);
			w.In("0102");
			// The left border sits 0.2 outside PlayArea.Left. The moon's gravity field pulls the
			// robot up, and the camera follows it above y 1. After a fall out of the area, the
			// light's red channel is 1.
			Assert.Equal(PlayArea.Left - 0.2f, Obj("BordeLeft").transform.position.x, 3);
			w.Do("touch RightArm MoonGravity", "wait 1", "part RightArm MoonGravity");
			Assert.True(Rb("Player").velocity.y > 0.05f);
			w.Do("move Player 0 4", "wait 1");
			Assert.True(Camera.main.transform.position.y > 1);
			w.Do("move Player 0 -20", "wait 2");
			Assert.Equal(1, Obj("Light").GetComponent<Light>().color.r);
		}
	}
}
