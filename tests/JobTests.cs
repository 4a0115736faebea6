/*
 * Drives the whole game as a player would, through World. Each test opens its own World inside a
 * using block, optionally seeded with saved integer prefs. It jumps to a scene with In, or sends
 * text commands such as wait, click, tap, touch, key, move and quit with Do. It then checks scene
 * names, printed log lines, prefs and object state through the helpers imported by using static
 * World.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>One short test a job of JOBS.md, driven as a player would.</summary>
public class JobTests
{
	/// <summary>
	/// Turns name/value pairs into the saved integer prefs a World starts from. ToDictionary throws
	/// ArgumentException on a repeated key, so each pref name may appear only once.
	/// </summary>
	static Dictionary<string, int> Prefs(params (string, int)[] p) { return p.ToDictionary(x => x.Item1, x => x.Item2); }

	[Fact]
	public void Splash_fades_to_title_and_keeps_the_run_objects()
	{
		using (World w = new World())
		{
			// The splash shows Intro after 1.5 s and Title after a further 1 s. By then the store
			// has printed its start-up line, and the interstitial, ad and analytics singletons
			// exist.
			w.Do("wait 1.5");
			Assert.Equal("Intro", Scene);
			w.Do("wait 1");
			Assert.Equal("Title", Scene);
			Assert.True(Printed("[store] initialised"));
			Assert.NotNull(ChartboostInterstitial.instancia);
			Assert.NotNull(Admobs.instancia);
			Assert.NotNull(GoogleAnalyticsV3.instance);
		}
	}

	[Fact]
	public void Title_play_market_and_credits_lead_to_their_scenes()
	{
		using (World w = new World())
		{
			// The short waits after clicks give a scene load time to finish before Scene is read.
			w.Do("wait 3", "click MenuManager Credits", "wait 0.1");
			Assert.Equal("Credits", Scene);
			w.Do("click CreditsManager GoToTitle", "wait 0.1", "click MenuManager MarketButton", "wait 1");
			Assert.Equal("Market", Scene);
			// Opening the market records where it came from in LastWorld, here Title. The pause
			// and world tests expect 01 and 02 there.
			Assert.Equal("Title", PlayerPrefs.GetString("LastWorld"));
			Assert.True(Printed("[analytics] event Buttons/Market/From title"));
			w.Do("click _MarketManager GoBack", "wait 1", "click MenuManager PlayButton", "wait 1");
			Assert.Equal("Planets", Scene);
			Assert.True(Printed("plays SaveTheRobots"));
		}
	}

	[Fact]
	public void Title_social_buttons_quit_popup_robot_and_panels()
	{
		using (World w = new World())
		{
			// Each of the three social buttons prints a url line starting with http, hence the
			// count of 3.
			w.Do("wait 3", "click MenuManager OpenURLTwitter", "click MenuManager OpenURLFacebook", "click MenuManager OpenURLMeldevia");
			Assert.Equal(3, Count("[url] http"));
			// The spin is sampled before the tap, so the check only needs it to grow, whatever it
			// was.
			float spin = Obj("RobotMenu").GetComponent<Rigidbody2D>().angularVelocity;
			w.Do("tap 360 520");
			Assert.True(Obj("RobotMenu").GetComponent<Rigidbody2D>().angularVelocity > spin);
			// Opening the info panel hides the settings elements, so only one panel's elements are
			// active at a time.
			w.Do("click PanelSettings OnClick", "wait 2");
			Assert.True(Active("PanelSettingsElements"));
			w.Do("click PanelInfo OnClick", "wait 2");
			Assert.False(Active("PanelSettingsElements"));
			Assert.True(Active("PanelInfoElements"));
			w.Do("click PanelInfo ClosePanel", "wait 1");
			Assert.False(Active("PanelInfoElements"));
			// Escape on the title opens the exit popup. No just closes it, while Yes ends with
			// Host.Quit set.
			w.Do("key Escape");
			Assert.True(Active("PopUpExit"));
			w.Do("click MenuManager PopUpNo");
			Assert.False(Active("PopUpExit"));
			w.Do("key Escape", "click MenuManager PopUpYes");
			Assert.True(Host.Quit);
		}
	}

	[Fact]
	public void Sound_and_music_toggles_silence_effects_and_music()
	{
		using (World w = new World())
		{
			w.Do("wait 3", "click SoundButton OnClick", "click MusicButton OnClick");
			// GetInt is given 1 as the default, so 0 proves the toggles wrote the pref rather than
			// leaving it unset.
			Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
			Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
			// Counting the click sound before and after another button shows that no effect plays
			// while Sound is 0.
			int clacs = Count("plays ButtonClac");
			w.Do("click MenuManager OpenURLTwitter");
			Assert.Equal(clacs, Count("plays ButtonClac"));
			w.In("0102");
			Assert.False(Printed("Music plays Level"));
		}
	}

	[Fact]
	public void Planets_zoom_into_world_one_and_show_pro_locks_to_free_players()
	{
		// Stars are summed over the worlds, so 50 + 4 shows as 54, and world 2 asks for 40.
		using (World w = new World(Prefs(("01TotalStars", 50), ("02TotalStars", 4))))
		{
			w.In("Planets");
			Assert.Equal("54", Text("TotalStars"));
			Assert.Equal("40", Text("StarsUnlockWorld2"));
			// A free player sees the PRO lock on world 2, so clicking 02 leaves Planets loaded.
			// Clicking 01 zooms the camera below size 5 before world 01 loads about 1.5 s later.
			Assert.True(Active("LockPRO2"));
			w.Do("click 02 OnClick", "wait 1.5");
			Assert.Equal("Planets", Scene);
			w.Do("click 01 OnClick", "wait 0.5");
			Assert.True(Camera.main.orthographicSize < 5);
			w.Do("wait 1");
			Assert.Equal("01", Scene);
			// Escape steps back one scene at a time: from the world to Planets, then, with the
			// camera zooming out above size 5, to Title.
			w.Do("key Escape", "wait 1");
			Assert.Equal("Planets", Scene);
			w.Do("key Escape", "wait 0.5");
			Assert.True(Camera.main.orthographicSize > 5);
			w.Do("wait 1");
			Assert.Equal("Title", Scene);
		}
	}

	[Fact]
	public void World_buttons_show_stars_and_lock_levels_above_the_reached_one()
	{
		// 01ND 5 makes level 05 the highest that opens: its button loads 0105, while 06 shows
		// LevelLocked and its click keeps the world scene. 0103 at 2 gives the TwoStars sprite,
		// and 7 of 63 stars leaves the final boss locked.
		using (World w = new World(Prefs(("01ND", 5), ("0103", 2), ("01TotalStars", 7))))
		{
			w.In("01");
			Assert.Equal("TwoStars", Obj("03").GetComponent<Image>().sprite.name);
			Assert.Equal("LevelLocked", Obj("06").GetComponent<Image>().sprite.name);
			Assert.Equal("7/63", Text("TotalStars"));
			Assert.Equal("FinalBossLocked", Obj("FinalBossIcon").GetComponent<SpriteRenderer>().sprite.name);
			w.Do("click 06 Click", "wait 1");
			Assert.Equal("01", Scene);
			w.Do("click 05 Click", "wait 1");
			Assert.Equal("0105", Scene);
		}
	}

	[Fact]
	public void World_tools_and_market_button()
	{
		using (World w = new World())
		{
			// UnlockLevels sets 02ND to 22 and turns the boss icon to unlocked. DeleteData sets it
			// back to 0, and GoToMarket stores the world's name, 02, as LastWorld.
			w.In("02").Do("click LevelManager UnlockLevels", "wait 1");
			Assert.Equal(22, Pref("02ND"));
			Assert.Equal("FinalBossUnlocked", Obj("FinalBossIcon").GetComponent<SpriteRenderer>().sprite.name);
			w.Do("click LevelManager DeleteData", "wait 1");
			Assert.Equal(0, Pref("02ND"));
			w.Do("click LevelManager GoToMarket", "wait 1");
			Assert.Equal("Market", Scene);
			Assert.Equal("02", PlayerPrefs.GetString("LastWorld"));
		}
	}

	[Fact]
	public void Playing_a_tap_pushes_the_robot_and_saving_every_mini_robot_completes_the_level()
	{
		using (World w = new World())
		{
			// A tap drives the robot upward faster than 1 and shows its flame (Llama) for less
			// than 0.2 s.
			w.In("0105");
			Assert.Equal("WORLD 1 - LEVEL 05", Text("LevelText"));
			w.Do("tap 360 1000");
			Assert.True(Obj("Player").GetComponent<Rigidbody2D>().velocity.y > 1);
			Assert.True(Active("Llama"));
			Assert.True(Printed("Player plays Propulsion"));
			w.Do("wait 0.2");
			Assert.False(Active("Llama"));
			// Touching the arm's collider from the mini robot side and then parting pushes the
			// robot left. The reverse touch attaches the mini robot, which then rides at the
			// robot's height to two decimals.
			w.Do("touch miniRobot RightArm CircleCollider2D", "wait 0.5", "part miniRobot RightArm");
			Assert.True(Obj("Player").GetComponent<Rigidbody2D>().velocity.x < -0.05f);
			w.Do("touch RightArm miniRobot", "wait 0.3");
			Assert.Equal(Obj("Player").transform.position.y, Obj("miniRobot").transform.position.y, 2);
			// Each mini robot brought to the Moon raises Actual by one. The run stays on after the
			// first, and ends with the level complete panel after the second, as this level has
			// two.
			w.Do("touch miniRobot Moon");
			Assert.Equal("1", Text("Actual"));
			Assert.True(GameManager.bGame);
			w.Do("touch LeftArm miniRobot#2", "touch miniRobot#2 Moon", "wait 1");
			Assert.Equal("2", Text("Actual"));
			Assert.False(GameManager.bGame);
			Assert.True(Active("LevelCompletePanel"));
		}
	}

	[Fact]
	public void Stars_run_out_one_by_one_with_the_countdown()
	{
		using (World w = new World())
		{
			// 0103 counts down from 20. At 21.5 s one star is gone (2 left, TimeStar1 grey), and
			// by 51.5 s all three are, which hides the TimeStars row.
			w.In("0103");
			Assert.Equal("20", Text("Time"));
			w.Do("wait 21.5");
			Assert.Equal(2, GameManager.iStars);
			Assert.Equal("StarGrey", Obj("TimeStar1").GetComponent<Image>().sprite.name);
			w.Do("wait 30");
			Assert.Equal(0, GameManager.iStars);
			Assert.False(Active("TimeStars"));
		}
	}

	[Fact]
	public void Coins_count_show_for_three_seconds_and_are_multiplied_at_the_end()
	{
		// Coin adds 1 and CoinBig 25, so the counter shows 26 and hides again within 3.2 s.
		// Finishing banks the collected coins five times over: 100 + 26 × 5 = 230.
		using (World w = new World(Prefs(("Coins", 100))))
		{
			w.In("0104").Do("touch Player Coin", "touch Player CoinBig");
			Assert.Equal("26", Text("CoinsText"));
			Assert.True(Active("CoinsCounter"));
			w.Do("wait 3.2");
			Assert.False(Active("CoinsCounter"));
			w.Do("touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 6");
			Assert.Equal(100 + 26 * 5, Pref("Coins"));
		}
	}

	[Fact]
	public void Pause_stops_time_and_its_buttons_leave_the_level()
	{
		using (World w = new World())
		{
			// PauseGame sets timeScale to 0, and a tap then leaves the robot's velocity at zero;
			// ResumeGame restores 1. Leaving for the market from pause logs its own event and
			// stores the world, 01, as LastWorld.
			w.In("0102").Do("click _GameManager PauseGame");
			Assert.Equal(0, Time.timeScale);
			Assert.True(Active("PauseScreen"));
			w.Do("tap 360 1000");
			Assert.Equal(Vector2.zero, Obj("Player").GetComponent<Rigidbody2D>().velocity);
			w.Do("click _GameManager ResumeGame");
			Assert.Equal(1, Time.timeScale);
			w.Do("click _GameManager PauseGame", "click _GameManager GoToMarketFromPause", "wait 1");
			Assert.True(Printed("[analytics] event Buttons/Market/From Pause"));
			Assert.Equal("Market", Scene);
			Assert.Equal("01", PlayerPrefs.GetString("LastWorld"));
		}
	}

	[Fact]
	public void Leaving_the_play_area_ends_the_run()
	{
		using (World w = new World())
		{
			// Moving the robot 20 down ends the run within 0.5 s: bGame is false, Deaths is 1 and
			// the game over music plays. The panel and the banner come only between 0.5 and 0.8 s.
			w.In("0102").Do("move Player 0 -20", "wait 0.5");
			Assert.False(GameManager.bGame);
			Assert.Equal(1, Pref("Deaths"));
			Assert.True(Printed("Music plays GameOver"));
			Assert.False(Active("GameOverPanel"));
			w.Do("wait 0.3");
			Assert.True(Active("GameOverPanel"));
			Assert.True(Printed("[ads] banner show"));
			// Restarting reloads 0102 and hides the banner. The second run ends too, so Deaths
			// counts 2 across runs.
			w.Do("click _GameManager RestartLevelFromGameOver", "wait 1");
			Assert.Equal("0102", Scene);
			Assert.True(Printed("[ads] banner hide"));
			w.Do("tap 360 0", "tap 360 0", "wait 3");
			Assert.False(GameManager.bGame);
			Assert.Equal(2, Pref("Deaths"));
		}
	}

	[Fact]
	public void Level_complete_saves_progress_and_next_level_loads_the_following_one()
	{
		using (World w = new World())
		{
			// Completing 0105 saves 3 stars for the level and for the world total, raises 01ND
			// from 5 to 6 so the next level opens, and shows Next. The light's green channel is
			// expected at 0.84.
			w.In("0105").Do("touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 4");
			Assert.Equal(3, Pref("0105"));
			Assert.Equal(3, Pref("01TotalStars"));
			Assert.Equal(6, Pref("01ND"));
			Assert.True(Active("Next"));
			Assert.Equal(0.84f, Obj("Light").GetComponent<Light>().color.g, 2);
			w.Do("click _GameManager NextLevel", "wait 1");
			Assert.Equal("0106", Scene);
		}
	}

	[Fact]
	public void Completing_level_21_gives_the_world_reward()
	{
		using (World w = new World(Prefs(("Coins", 10))))
		{
			// Finishing world 2's level 21 shows a 5000 reward and adds it to the 10 saved coins,
			// giving 5010.
			w.In("0221").Do("touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 5");
			Assert.Equal("5000", Text("Reward"));
			Assert.Equal(5010, Pref("Coins"));
		}
	}

	[Fact]
	public void First_entry_to_the_first_level_plays_the_trailer()
	{
		using (World w = new World())
		{
			// With no saved prefs, the first click on level 01 plays the trailer movie through the
			// Video scene before 0101 loads.
			w.In("01").Do("click 01 Click", "wait 1.5");
			Assert.True(Printed("[movie] Save_The_Robots_Trailer.mp4"));
			Assert.True(Printed("[scene] Video"));
			Assert.Equal("0101", Scene);
		}
	}

	[Fact]
	public void Market_puts_on_owned_items_and_buys_others_with_coins()
	{
		// With 1000 coins, clicking the unowned H07 opens BuyPanel and previews big hat 7; the
		// index shows in the sprite name because the Resources stub names sprites path_index.
		// CancelPanel returns to index 0. Buying costs 500, sets H07 to 1 and logs the price.
		// After that, clicks only put a hat on and write its index to RobotHat, which the level's
		// small hat sprite follows.
		using (World w = new World(Prefs(("Coins", 1000))))
		{
			w.In("Market").Do("click H07 OnClick");
			Assert.True(Active("BuyPanel"));
			Assert.Equal("SpriteSheetHat_Big_7", Obj("Hat").GetComponent<SpriteRenderer>().sprite.name);
			w.Do("click _MarketManager CancelPanel");
			Assert.Equal("SpriteSheetHat_Big_0", Obj("Hat").GetComponent<SpriteRenderer>().sprite.name);
			w.Do("click H07 OnClick", "click _MarketManager BuyElement");
			Assert.Equal(500, Pref("Coins"));
			Assert.Equal(1, Pref("H07"));
			Assert.True(Printed("[analytics] event Market/Items/H07 500"));
			w.Do("click H00 OnClick");
			Assert.Equal(0, Pref("RobotHat"));
			w.Do("click H07 OnClick");
			Assert.Equal(7, Pref("RobotHat"));
			w.Do("click _MarketManager GoBack", "wait 1");
			Assert.Equal("Title", Scene);
			w.In("0102");
			Assert.Equal("SpriteSheetHat_7", Obj("Hat").GetComponent<SpriteRenderer>().sprite.name);
		}
	}

	[Fact]
	public void Store_answers_a_player_unpaid_and_pays_only_when_the_test_says()
	{
		// The store answers unpaid by default, leaving 7 coins. PayNextPurchase lets only the next
		// purchase through, and pack two adds 100000. The Market scene line is printed twice in
		// all.
		using (World w = new World(Prefs(("Coins", 7))))
		{
			w.In("Market").Do("click _MarketManager BuyCoinsPackOne", "wait 0.1");
			Assert.True(Printed("[store] answer: unpaid"));
			Assert.Equal(7, Pref("Coins"));
			Soomla.Store.SoomlaStore.PayNextPurchase();
			w.Do("click _MarketManager BuyCoinsPackTwo", "wait 0.1");
			Assert.Equal(100007, Pref("Coins"));
			Assert.Equal(2, Count("[scene] Market"));
		}
	}

	[Fact]
	public void Pro_purchase_removes_ads_and_a_refund_takes_it_away()
	{
		using (World w = new World())
		{
			// Buying unpaid leaves iIsPro at 0. A paid purchase writes isPro 1, grants 5000 coins
			// and hides the PRO lock. Refund clears iIsPro and the pref with no wait in between.
			w.In("Planets").Do("click LevelManager Open_PopUp", "click LevelManager BuyElementPurchase");
			Assert.Equal(0, Game_Version.iIsPro);
			Soomla.Store.SoomlaStore.PayNextPurchase();
			w.Do("click LevelManager BuyElementPurchase", "wait 0.1");
			Assert.Equal(1, Pref("isPro"));
			Assert.Equal(5000, Pref("Coins"));
			Assert.True(Active("LockPRO2") == false);
			Soomla.Store.SoomlaStore.Refund("pro_version");
			Assert.Equal(0, Game_Version.iIsPro);
			Assert.Equal(0, Pref("isPro"));
		}
	}

	[Fact]
	public void Ads_give_a_free_player_a_hidden_banner_and_a_pro_player_none()
	{
		// Two Worlds in turn. A free player gets a banner created and hidden by the title. A
		// player who bought PRO and restarted gets no banner line even at game over, and no ad
		// singleton.
		using (World w = new World())
		{
			w.Do("wait 3");
			Assert.True(Printed("[ads] banner created"));
			Assert.True(Printed("[ads] banner hide"));
		}
		using (World w = new World())
		{
			w.BuyPro().Restart().In("0102").Do("move Player 0 -20", "wait 1.5");
			Assert.False(Printed("[ads] banner"));
			Assert.Null(Admobs.instancia);
		}
	}

	[Fact]
	public void Share_writes_a_png_and_sends_the_intent()
	{
		// GoScreenshot loads ScreenShot. It must leave exactly one file in the data folder that
		// starts with the PNG signature bytes, and it must start an Android intent; the stub's
		// ReadPixels leaves its pixels blank.
		using (World w = new World())
		{
			w.In("Market").Do("click _MarketManager GoScreenshot", "wait 1");
			Assert.Equal("ScreenShot", Scene);
			string png = Directory.GetFiles(w.Data, "*.png").Single();
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
			Assert.True(Printed("[android] startActivity android.content.Intent"));
			w.Do("click ShareImageCanvas GoToMarket", "wait 0.1");
			Assert.Equal("Market", Scene);
		}
	}

	[Fact]
	public void Analytics_logs_screens_events_and_the_quit()
	{
		using (World w = new World())
		{
			// Quitting from 0102 must have logged the title screen, the level start and the quit,
			// the last two keyed by the level name.
			w.In("0102").Do("quit");
			Assert.True(Printed("[analytics] screen Title"));
			Assert.True(Printed("[analytics] event Stats/LevelStart/0102"));
			Assert.True(Printed("[analytics] event Stats/QuitApp/0102"));
		}
	}
}
