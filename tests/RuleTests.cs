/*
 * xUnit tests that drive a scripted World with command strings ("touch", "wait", "move", "click",
 * "tap") and then check saved prefs, UI text, active objects and printed log lines through
 * statically imported helpers. Each test seeds a World with prefs, enters a scene with In, runs
 * steps with Do, and disposes the World when its using block ends. Complete is the shared route to
 * a finished level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>The rules the jobs rest on: progress, rewards, coins, the market, the pro gate and the end of a run.</summary>
public class RuleTests
{
	/// <summary>
	/// Builds the starting pref dictionary from name/value pairs; ToDictionary throws if a name
	/// appears twice.
	/// </summary>
	static Dictionary<string, int> Prefs(params (string, int)[] p) { return p.ToDictionary(x => x.Item1, x => x.Item2); }

	/// <summary>
	/// Touches both mini robots to the Moon, then waits so the end-of-level logic runs. It returns
	/// the World so that callers can chain further steps.
	/// </summary>
	static World Complete(World w, string level, float seconds = 5)
	{
		return w.In(level).Do("touch miniRobot Moon", "touch miniRobot#2 Moon", "wait " + seconds);
	}

	[Fact]
	public void Only_a_better_result_is_saved_and_the_world_total_grows_by_the_difference()
	{
		// With 0103 at 1 star and a total of 4, a 3-star finish should raise the total by 2, to 6,
		// and leave 01ND at 9.
		using (World w = new World(Prefs(("0103", 1), ("0104", 3), ("01TotalStars", 4), ("01ND", 9))))
		{
			Complete(w, "0103");
			Assert.Equal(3, Pref("0103"));
			Assert.Equal(6, Pref("01TotalStars"));
			Assert.Equal(9, Pref("01ND"));
			// Waiting 21.5 seconds first gives a worse result (the next test sees 2 stars after
			// that wait), so the saved 3 and the total of 6 must not change.
			w.In("0104").Do("wait 21.5", "touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 5");
			Assert.Equal(3, Pref("0104"));
			Assert.Equal(6, Pref("01TotalStars"));
		}
	}

	[Fact]
	public void Replaying_level_21_gives_the_smaller_reward()
	{
		// With 03ND at 22, level 21 counts as a replay: the reward is 1000 and 03ND stays at 22.
		using (World w = new World(Prefs(("03ND", 22))))
		{
			Complete(w, "0321", 6);
			Assert.Equal("1000", Text("Reward"));
			Assert.Equal(1000, Pref("Coins"));
			Assert.Equal(22, Pref("03ND"));
		}
	}

	[Fact]
	public void Two_stars_multiply_the_coins_by_three_and_the_countdown_stops_with_the_game()
	{
		using (World w = new World())
		{
			// Picks up CoinBig, then waits until only 2 stars remain.
			w.In("0104").Do("touch Player CoinBig", "wait 21.5");
			Assert.Equal(2, GameManager.iStars);
			// The long wait after completion checks that the star count no longer drops. The
			// expected 75 coins are the collected coins tripled for two stars.
			w.Do("touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 15");
			Assert.Equal(2, GameManager.iStars);
			Assert.Equal(75, Pref("Coins"));
			Assert.Equal(2, Pref("0104"));
		}
	}

	[Fact]
	public void Every_third_completion_shows_a_free_player_an_interstitial()
	{
		// The counter starts at 1: the first completion shows no ad, the second shows one and
		// resets the counter to 0.
		using (World w = new World(Prefs(("Show Interstitial", 1))))
		{
			Complete(w, "0102");
			Assert.False(Printed("[chartboost] interstitial"));
			Complete(w, "0103");
			Assert.True(Printed("[chartboost] interstitial"));
			Assert.Equal(0, Pref("Show Interstitial"));
		}
		using (World w = new World(Prefs(("Show Interstitial", 2))))
		{
			// Seeded at 2, the next completion would show an ad, but a pro player must see no ad
			// at all.
			Complete(w.BuyPro().Restart(), "0102");
			Assert.False(Printed("[chartboost] interstitial"));
			Assert.False(Printed("[ads]"));
		}
	}

	[Fact]
	public void Game_over_and_level_complete_shut_each_other_out()
	{
		using (World w = new World())
		{
			// Falling after the level is complete must neither count a death nor open game over.
			Complete(w, "0102").Do("move Player 0 -20", "wait 2");
			Assert.Equal(0, Pref("Deaths"));
			Assert.False(Active("GameOverPanel"));
			// The reverse case: after a fall, touching the robots must save no stars and open no
			// completion panel.
			w.In("0103").Do("move Player 0 -20", "wait 1", "touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 3");
			Assert.Equal(0, Pref("0103"));
			Assert.False(Active("LevelCompletePanel"));
			Assert.Equal(1, Pref("Deaths"));
		}
	}

	[Fact]
	public void An_unsaved_mini_robot_leaving_the_screen_ends_the_run()
	{
		using (World w = new World())
		{
			w.In("0102").Do("move miniRobot 0 -20", "wait 1.5");
			Assert.False(GameManager.bGame);
			Assert.True(Printed("plays MuerteMiniRobot"));
			Assert.True(Active("GameOverPanel"));
		}
	}

	[Fact]
	public void A_level_starts_shielded_only_after_enough_deaths_in_a_row()
	{
		using (World w = new World())
		{
			w.In("0102");
			// The shield stays off through each of the three deaths and appears only on the
			// restart after the third. A completion then resets Deaths to 0.
			for (int death = 1; death <= 3; death++)
			{
				Assert.False(Active("Shield"));
				w.Do("move Player 0 -20", "wait 2", "click _GameManager RestartLevelFromGameOver", "wait 1");
			}
			Assert.Equal(3, Pref("Deaths"));
			Assert.True(Active("Shield"));
			w.Do("touch miniRobot Moon", "touch miniRobot#2 Moon", "wait 1");
			Assert.Equal(0, Pref("Deaths"));
		}
	}

	[Fact]
	public void Stars_unlock_planets_for_a_pro_player()
	{
		// 50 stars in world 01 open planet 02, but 10 in world 02 are not enough for 03. Only the
		// star lock shows, because pro has been bought.
		using (World w = new World(Prefs(("01TotalStars", 50), ("02TotalStars", 10))))
		{
			w.BuyPro();
			Assert.True(Obj("02").GetComponent<Button>().interactable);
			Assert.False(Active("Lock2"));
			Assert.True(Active("Circle2"));
			Assert.False(Obj("03").GetComponent<Button>().interactable);
			Assert.True(Active("Lock3"));
			Assert.False(Active("LockPRO3"));
			w.Do("click 02 OnClick", "wait 1.5");
			Assert.Equal("02", Scene);
		}
	}

	[Fact]
	public void Too_few_coins_shake_the_price_and_buy_nothing()
	{
		using (World w = new World(Prefs(("Coins", 100))))
		{
			// With 100 coins H07 is unaffordable, so the Yes button is grey. Buying shakes the
			// price away from its zero position and changes nothing.
			w.In("Market").Do("click H07 OnClick");
			Assert.Equal("YesGrey", Obj("Yes").GetComponent<Image>().sprite.name);
			w.Do("click _MarketManager BuyElement", "wait 0.05");
			Assert.NotEqual(Vector2.zero, Obj("CostElement").GetComponent<RectTransform>().anchoredPosition);
			Assert.Equal(100, Pref("Coins"));
			Assert.Equal(0, Pref("H07"));
			Assert.True(Active("BuyPanel"));
		}
	}

	[Fact]
	public void A_new_player_has_no_coins_in_the_market()
	{
		using (World w = new World())
		{
			w.In("Market");
			Assert.Equal("0", Text("Coins"));
			w.Do("click E02 OnClick", "click _MarketManager BuyElement");
			Assert.Equal(0, Pref("E02"));
			// A failed purchase never writes the Coins key.
			Assert.False(PlayerPrefs.HasKey("Coins"));
		}
	}

	[Fact]
	public void Robot_move_points_its_flame_from_the_robot_to_the_tap()
	{
		using (World w = new World())
		{
			w.In("0109").Do("move RobotMove 2 0");
			Vector3 tap = Camera.main.WorldToScreenPoint(new Vector3(2, 3, 0));
			// Invariant culture keeps the decimal point parseable whatever the machine's locale.
			w.Do("tap " + tap.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + tap.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal(180, Obj("MoveLlama").transform.eulerAngles.z, 1);
		}
	}
}
