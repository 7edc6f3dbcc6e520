/*
 * Drives the game scene through the host's command script and checks what it shows: HUD texts,
 * scoreboard cells, saved prefs and the printed animation, sound, social and scene lines. Most
 * tests start an innings through MenuTests.QuickPlay, and each one owns a Play that is disposed
 * when it ends. The Bowl helper starts nearly every delivery below. It waits for the umpire's cue
 * and lands the ghost ball on the pitch until the bowler bowls, then sends the ball into the ball
 * spot. Runs, Chase, Find and Tagged read the run count, the ChasingScore pref, and scene objects
 * by name or by tag.
 */
using System.Linq;
using Xunit;

/// <summary>The innings in the game scene, played through the host's commands.</summary>
public class GameTests
{
	/// <summary>
	/// QuickPlay's first argument is fixed at 3, and the other arguments pass through. With the
	/// default overs of 0, the innings in these tests lasts 30 balls, ending at 5.0 overs.
	/// </summary>
	static Play Game(string mode = "Real", int overs = 0, int difficulty = 0, params string[] menuTaps) =>
		MenuTests.QuickPlay(3, overs, mode, difficulty, menuTaps);

	/// <summary>The next delivery: the ghost ball lands on the pitch, the real ball is bowled and reaches the ball spot.</summary>
	static void Bowl(Play p)
	{
		// Every delivery begins from the umpire's UWait2 animation, and the loop below also uses
		// it as the cue to retry.
		p.Until("[anim] Umpire: UWait2");
		// a delivery whose run-up falls in the over-complete pause is dropped, and the next ghost ball comes
		while (!p.Do("hit Pitch").Contains("[anim] Bowler: Bowl") && !p.Until(20, "[anim] Bowler: Bowl", "[anim] Umpire: UWait2").Contains("[anim] Bowler: Bowl")) { }
		// The delivery goes on only once the ball reaches the ball spot. The 0.02 wait gives the
		// scene a frame to react before the caller's next command.
		p.Do("enter Ballspot", "wait 0.02");
	}

	/// <summary>
	/// HUD/Runs must hold only digits, so int.Parse fails the test if it ever shows other text.
	/// </summary>
	static int Runs(Play p) => int.Parse(p.Text("HUD/Runs"));
	/// <summary>
	/// The chase target comes from this pref. The pause panel asks for one more than it, and a
	/// score equal to it after the last ball is a draw.
	/// </summary>
	static int Chase(Play p) => int.Parse(p.Pref("ChasingScore"));
	/// <summary>
	/// A null result is read below as the object being hidden or removed.
	/// </summary>
	static dynamic Find(Play p, string name) => p.Call("UnityEngine.GameObject", "Find", name);
	static dynamic Tagged(Play p, string tag) => p.Call("UnityEngine.GameObject", "FindGameObjectWithTag", tag);

	// ---------- innings start ----------

	[Fact]
	public void TheInningsStartsWithTheTargetTheRowsAndTheHud()
	{
		using Play p = Game("Real", 2, 2, "tap UI_Manager.DayNight");
		// The label is "Target:" followed by the number. With 2 overs and difficulty 2 passed in,
		// the number must fall between 201 and 270.
		Assert.InRange(int.Parse(p.Text("HUD/Target").Substring("Target:".Length)), 201, 270);
		string[] batting = p.Texts("Panel/Scoreboard/bname/Cell"), bowling = p.Texts("Panel/Scoreboard/bwname/Cell");
		Assert.Equal(11, batting.Length);
		Assert.Equal(6, bowling.Length);
		// "(RH)" follows the first batsman's name on the scoreboard. The HUD striker line adds a
		// leading * and the runs in brackets.
		Assert.Equal("Arjun Rao(RH)", batting[0]);
		Assert.Equal("*Arjun Rao(0)", p.Text("HUD/Striker"));
		Assert.Equal("Rohan Ali(0)", p.Text("HUD/NonStriker"));
		// The HUD shows only the bowler's name, while the scoreboard cell adds a bracketed suffix,
		// hence StartsWith.
		Assert.StartsWith(p.Text("HUD/Bowler") + "(", bowling[0]);
		// The DayNight tap passed into Game is what switches the stadium lights on.
		Assert.Contains("[anim] StadiumLights: NightStadiumLightON", p.Output);
		Assert.Contains("[sfx] welcomeE (1)", p.Output);
		// The gameplayvisited pref is saved as 1 once the innings starts.
		Assert.Equal("1", p.Pref("gameplayvisited"));
	}

	// ---------- deliveries ----------

	[Fact]
	public void SixBallsMakeAnOverThenTheBowlerChangesTheEndsSwapAndBowlingResumes()
	{
		using Play p = Game();
		// Kept so that the second name in the list can be checked as the next over's bowler.
		string[] bowlers = p.Texts("Panel/Scoreboard/bwname/Cell");
		for (int ball = 1; ball <= 6; ball++)
		{
			Bowl(p);
			// A bat hit with no scoring trigger leaves a dot ball. The wait lets the delivery
			// finish before the overs are read.
			p.Do("hit Bat", "wait 0.3");
			// Overs shows completed overs and balls: after ball 3 it reads 0.3, and the sixth ball
			// turns it to 1.0, never 0.6.
			Assert.Equal(ball == 6 ? "1.0" : "0." + ball, p.Text("HUD/Overs"));
		}
		// Six dots appear as six zeros, separated by two spaces.
		Assert.Equal("0  0  0  0  0  0", p.Text("HUD/OverRow").Trim());
		Assert.Equal("1", p.Texts("Panel/Scoreboard/bwovrs/Cell")[0]);
		// The bowler changes only after the over-complete effect, so the HUD is read after it.
		p.Until("[anim] OverComplete: overcompletedfx");
		p.Do("wait 0.1");
		Assert.StartsWith(p.Text("HUD/Bowler") + "(", bowlers[1]);
		// Ends swap at the over, so the first over's non-striker is now on strike.
		Assert.Equal("*Rohan Ali(0)", p.Text("HUD/Striker"));
		Bowl(p);
		Assert.Equal("1.1", p.Text("HUD/Overs"));
		Assert.DoesNotContain("[exception]", p.Output);
	}

	[Fact]
	public void NoBallIsBowledWithoutABallSpot()
	{
		using Play p = Game();
		// The run-up starts, but without entering the ball spot no bowl follows even after 3 of
		// waiting, and no ball is counted.
		p.Until("[anim] Bowler: Run");
		Assert.DoesNotContain("[anim] Bowler: Bowl", p.Do("wait 3"));
		Assert.Equal("0.0", p.Text("HUD/Overs"));
	}

	// ---------- batting controls ----------

	[Fact]
	public void ShotButtonsAndKeysChooseTheShotByStanceAndHand()
	{
		using Play p = Game();
		// Shots can be played before any delivery. Button 6 and Keypad4 play hook shots, and after
		// choosing loft the same inputs play loft shots.
		p.Do("wait 0.5");
		Assert.Contains("[anim] Batsman: Hook_6_1", p.Do("tap Batsman.btn_6"));
		Assert.Contains("[anim] Batsman: Hook_4_1", p.Do("key Keypad4"));
		p.Do("tap Batsman.loft");
		Assert.Contains("[anim] Batsman: Loft_6", p.Do("tap Batsman.btn_6"));
		Assert.Contains("[anim] Batsman: Loft_5", p.Do("key Keypad5"));
		p.Do("tap Batsman.Defense");
		Assert.Contains("[anim] Batsman: Defense_8", p.Do("tap Batsman.btn_8"));
		// In the defence stance, button 6 plays no shot at all.
		Assert.DoesNotContain("[anim] Batsman", p.Do("tap Batsman.btn_6"));
		// Each stance action opens its own stance animation. Opening the defence one also sets the
		// loft stance back to idle.
		Assert.Contains("[anim] LoftStance: LOpen", p.Do("tap Batsman.lft_action"));
		string shown = p.Do("tap Batsman.def_action");
		Assert.Contains("[anim] DefenceStance: DOpen", shown);
		Assert.Contains("[anim] LoftStance: LIdle", shown);

		// a single brings the left-hander on strike: the same button plays the mirrored shot
		Bowl(p);
		// The single puts the left-hander on strike, and tapping Hook returns to the hook style
		// before the mirrored checks.
		p.Do("hit Bat", "hit 1", "wait 0.3", "tap Batsman.Hook");
		p.Until("[anim] Umpire: UWait2");
		// For the left-hander, button 6 plays Hook_4_1, which Keypad4 played for the right-hander,
		// and button 1 plays Hook_3_1.
		Assert.Contains("[anim] Batsman: Hook_4_1", p.Do("tap Batsman.btn_6"));
		Assert.Contains("[anim] Batsman: Hook_3_1", p.Do("tap Batsman.btn_1"));
	}

	[Fact]
	public void SwipesChooseTheShotByDirectionLengthAndHand()
	{
		using Play p = Game();
		p.Do("wait 0.5");
		// The swipe's length picks between two shots on each side. To the right, 300 plays
		// Hook_6_1 and 500 plays Hook_3_1. To the left, 300 plays Hook_4_1 and 500 plays Hook_1_1.
		// An upward swipe of 500 plays Hook_8_1.
		Assert.Contains("[anim] Batsman: Hook_6_1", p.Do("swipe 300 0"));
		Assert.Contains("[anim] Batsman: Hook_3_1", p.Do("swipe 500 0"));
		Assert.Contains("[anim] Batsman: Hook_4_1", p.Do("swipe -300 40"));
		Assert.Contains("[anim] Batsman: Hook_1_1", p.Do("swipe -500 0"));
		Assert.Contains("[anim] Batsman: Hook_8_1", p.Do("swipe 0 500"));
		// Three swipes play nothing: one of 40, the same left swipe given 0.6 as a third argument,
		// and a downward swipe.
		Assert.DoesNotContain("[anim] Batsman", p.Do("swipe 40 0"));
		Assert.DoesNotContain("[anim] Batsman", p.Do("swipe -300 0 0.6"));
		Assert.DoesNotContain("[anim] Batsman", p.Do("swipe 0 -300"));

		// with a ball in play, the meter stops half a second after a swipe shot
		Bowl(p);
		p.Do("swipe 300 0", "wait 0.6");
		// With a ball in play, Meter.speed is zero 0.6 after the swipe shot.
		Assert.Equal(0, (int)p.Static("Meter", "speed"));
		p.Do("hit Bat", "hit 1", "wait 0.3");
		p.Until("[anim] Umpire: UWait2");
		// With the left-hander on strike, the directions mirror: right now plays Hook_4_1 and left
		// plays Hook_6_1.
		Assert.Contains("[anim] Batsman: Hook_4_1", p.Do("swipe 300 0"));
		Assert.Contains("[anim] Batsman: Hook_6_1", p.Do("swipe -300 0"));
	}

	[Fact]
	public void TheSwipeToggleSwapsTheSwipePanelForTheShotButtons()
	{
		using Play p = Game();
		p.Do("wait 0.5");
		// Swipes are on by default, so the swipe panel is present and the shot buttons are not.
		// Turning the toggle off swaps the two, and swipes then play nothing.
		Assert.NotNull(Find(p, "SwipePanel"));
		Assert.Null(Find(p, "ShotButtons"));
		p.Do("set SwipeToggle off");
		Assert.Null(Find(p, "SwipePanel"));
		Assert.NotNull(Find(p, "ShotButtons"));
		Assert.DoesNotContain("[anim] Batsman", p.Do("swipe 300 0"));
	}

	[Fact]
	public void MovesStepAlongTheCreaseWithinTheirLimits()
	{
		using Play p = Game();
		p.Do("wait 0.5");
		// Ten right steps stop at z 3.9 and twenty left taps stop at z 0.6, checked to two decimal
		// places. Both are the limits the moves stop at.
		for (int i = 0; i < 10; i++) p.Do("key RightArrow");
		Assert.Equal(3.9f, (float)Tagged(p, "Batsman").transform.position.z, 2);
		for (int i = 0; i < 20; i++) p.Do("tap Batsman.LeftMove");
		Assert.Equal(0.6f, (float)Tagged(p, "Batsman").transform.position.z, 2);
	}

	[Fact]
	public void SuperModeTapsPlayTheShotForTheBallAndTheHand()
	{
		using Play p = Game("super");
		// Super mode hides the swipe panel and shows its own pair of tap areas. Before a ball is
		// in play, the left tap plays Hook_1_1.
		p.Do("wait 0.5");
		Assert.Null(Find(p, "SwipePanel"));
		Assert.NotNull(Find(p, "SuperMode"));
		Assert.Contains("[anim] Batsman: Hook_1_1", p.Do("tap Batsman.SuperLeft"));
		p.Until("[anim] Umpire: UWait2");
		// Once the ghost ball lands and the bowl starts, the left tap plays Hook_4_1 and the right
		// one Hook_6_1. The shot therefore depends on a ball being in play.
		p.Do("hit Pitch");
		p.Until("[anim] Bowler: Bowl");
		Assert.Contains("[anim] Batsman: Hook_4_1", p.Do("tap Batsman.SuperLeft"));
		Assert.Contains("[anim] Batsman: Hook_6_1", p.Do("tap Batsman.SuperRight"));
	}

	// ---------- scoring ----------

	[Fact]
	public void SixesFoursRunZonesFieldersAndDotsScore()
	{
		using Play p = Game();
		Bowl(p);
		// Keypad6 picks the shot, and "hit 6" scores six. The innings' first six plays the first6E
		// commentary.
		string shown = p.Do("key Keypad6", "hit Bat", "hit 6");
		Assert.Contains("[sfx] first6E", shown);
		Assert.Equal(6, Runs(p));
		Bowl(p);
		// Touching the pitch after the bat, before the four zone, still scores four: 6 + 4 = 10.
		p.Do("hit Bat", "hit Pitch", "hit 4");
		Assert.Equal(10, Runs(p));
		Bowl(p);
		// Run zone 2 scores after the short wait, and two runs keep the same striker on strike,
		// now with 12.
		p.Do("hit Bat", "hit 2", "wait 0.3");
		Assert.Equal(12, Runs(p));
		Assert.Equal("*Arjun Rao(12)", p.Text("HUD/Striker"));
		Bowl(p);
		// A single swaps strike at 13.
		p.Do("hit Bat", "hit 1", "wait 0.3");
		Assert.Equal(13, Runs(p));
		Assert.Equal("*Rohan Ali(0)", p.Text("HUD/Striker"));
		Bowl(p);
		// Trigger_Right gives two runs (13 + 2 = 15) and keeps strike. Trigger_left below gives
		// one run (16) and swaps it back.
		p.Do("key Keypad4", "hit Bat", "enter Trigger_Right");
		Assert.Equal(15, Runs(p));
		Assert.Equal("*Rohan Ali(2)", p.Text("HUD/Striker"));
		Bowl(p);
		p.Do("key Keypad4", "hit Bat", "enter Trigger_left");
		Assert.Equal(16, Runs(p));
		Assert.Equal("*Arjun Rao(13)", p.Text("HUD/Striker"));
		// The over row lists each ball's runs in order, totalling 16.
		Assert.Equal("6  4  2  1  2  1", p.Text("HUD/OverRow").Trim());
		// The first batsman's cell holds 6 + 4 + 2 + 1 = 13.
		Assert.Equal("13", p.Texts("Panel/Scoreboard/bruns/Cell")[0]);
		Bowl(p);
		// Nothing is hit on the seventh ball, and 12.1 of waiting ends it as a dot. That dot opens
		// the new over's row with 0 and makes the overs 1.1.
		p.Do("wait 12.1");
		Assert.Equal(16, Runs(p));
		Assert.Equal("0", p.Text("HUD/OverRow").Trim());
		Assert.Equal("1.1", p.Text("HUD/Overs"));

		// a fielder that gives three runs ends the delivery as the others do
		p.Component(Find(p, "Trigger_left"), "Fielder").runtobegiven = 3;
		Bowl(p);
		p.Do("key Keypad4", "hit Bat", "enter Trigger_left", "wait 0.02");
		Assert.Equal(19, Runs(p));
		Assert.Null(Tagged(p, "RBall"));

		// a ball that comes to rest on the pitch after the bat is a single or a dot
		for (int ball = 0; Runs(p) == 19; ball++)
		{
			Assert.True(ball < 20, "no single in 20 balls");
			Bowl(p);
			p.Do("hit Bat", "hit Pitch", "wait 0.3");
		}
		Assert.Equal(20, Runs(p));
	}

	[Fact]
	public void AFiftyAndAHundredAreMarkedOnce()
	{
		using Play p = Game("Real", 2, 2);
		// Balls 1 to 20 all go to the first batsman: a single off the last ball of an over swaps
		// strike twice. His 17 sixes and 3 singles make 105.
		for (int ball = 1; ball <= 32; ball++)
		{
			Bowl(p);
			// a single off the last ball of the over keeps the same batsman on strike after the change of ends;
			// the single off ball 21 gives Rohan Ali the strike
			p.Do("hit Bat", ball % 6 == 0 || ball == 21 ? "hit 1" : "hit 6", "wait 0.3");
			if (ball == 20)
				Assert.Equal("*Arjun Rao(105)", p.Text("HUD/Striker"));
		}
		// The second batsman faces from ball 22 on: 9 sixes plus the singles off balls 24 and 30
		// give 56.
		Assert.Equal("*Rohan Ali(56)", p.Text("HUD/Striker"));
		// Both batsmen pass fifty, so the half-century sound plays twice, but each achievement's
		// progress line appears once.
		Assert.Equal(2, p.Output.Split('\n').Count(l => l.StartsWith("[sfx] HalfCentury E")));
		Assert.Single(p.Output.Split('\n'), l => l.StartsWith("[social] progress 100 on YOUR_ACHIEVEMENT_ID_HALF_CENTURY"));
		Assert.Single(p.Output.Split('\n'), l => l.StartsWith("[social] progress 100 on YOUR_ACHIEVEMENT_ID_CENTURY"));
	}

	[Fact]
	public void HindiCommentaryAndHud()
	{
		using Play p = MenuTests.Menu("1");
		// The menu opened with "1" leads to Hindi text. Names appear in Devanagari, and the
		// commentary clips end in H in place of E.
		p.Do("page TeamB 3", "wait 0.2", "tap UI_Manager.Next_btn_action", "tap UI_Manager.overs_action 0", "tap UI_Manager.Next_btn_action");
		MenuTests.IntoTheGame(p);
		Assert.StartsWith("ÜÿØ - ", p.Text("HUD/Target"));
		Assert.Equal("*अर्जुन राव(0)", p.Text("HUD/Striker"));
		Bowl(p);
		Assert.Contains("[sfx] first6H", p.Do("hit Bat", "hit 6"));
		Bowl(p);
		// A fielder's two and a run-zone two play the same 2H clip.
		Assert.Contains("[sfx] 2H", p.Do("key Keypad4", "hit Bat", "enter Trigger_Right"));
		Bowl(p);
		Assert.Contains("[sfx] 2H", p.Do("hit Bat", "hit 2", "wait 0.3"));
		Bowl(p);
		Assert.Contains("[sfx] 1H", p.Do("hit Bat", "hit 1", "wait 0.3"));
	}

	// ---------- dismissals ----------

	[Fact]
	public void BowledShowsTheOutPanelAWatchedVideoMakesItNotOutAndSkipLetsItStand()
	{
		using Play p = Game();
		Bowl(p);
		// Hitting the wickets drops them and shows the out panel, with the batsman's name, his
		// runs and balls faced. The third batsman comes in on strike, and the over row records W.
		string shown = p.Do("hit Wickets");
		Assert.Contains("[anim] Wickets: fall", shown);
		Assert.Contains("[anim] OutPanel: playerlostview", shown);
		Assert.Equal("Arjun Rao", p.Text("OutPanel/OutName"));
		Assert.Equal("Scored 0 in 1", p.Text("OutPanel/OutScore"));
		Assert.Equal("And its BOWLED", p.Text("OutPanel/OutStyle"));
		Assert.Equal("- 1", p.Text("HUD/Wickets"));
		Assert.Equal("*Imran Moyo(0)", p.Text("HUD/Striker"));
		Assert.Equal("W", p.Text("HUD/OverRow").Trim());

		// the stumps are down by now, and stand again on the not-out
		p.Do("wait 1.5");
		// MakeReadyForTest makes the next ad finish, so tapping ShowAd2 counts as a watched video.
		p.Call("UnityEngine.Advertisements.Advertisement", "MakeReadyForTest", p.Enum("UnityEngine.Advertisements.ShowResult", "Finished"));
		shown = p.Do("tap Manager.ShowAd2");
		Assert.Contains("[anim] OutPanel: playerlostviewR", shown);
		Assert.Equal("NOT OUT", p.Text("NotOut"));
		Assert.Equal("- 0", p.Text("HUD/Wickets"));
		Assert.Equal("*Arjun Rao(0)", p.Text("HUD/Striker"));
		// The not-out also restores the scoreboard: the first batsman is batting again, and the
		// bowler's wicket count is back to 0.
		Assert.Equal(new[] { "*Batting*", "Batting", "-" }, p.Texts("Panel/Scoreboard/bstatus/Cell").Take(3));
		Assert.Equal("0", p.Texts("Panel/Scoreboard/bwwic/Cell")[0]);

		Assert.NotNull(Tagged(p, "Wickets"));

		Bowl(p);
		p.Do("hit Wickets", "wait 1.5");
		// Skip closes the out panel without a video.
		Assert.Contains("[anim] OutPanel: playerlostviewR", p.Do("tap Manager.skipit"));
		p.Do("wait 4");
		Assert.NotNull(Tagged(p, "Wickets"));
		Bowl(p);
		// Three balls have been bowled, so the not-out ball still counts as a delivery.
		Assert.Equal("0.3", p.Text("HUD/Overs"));
		// the dismissal stands
		Assert.Equal("- 1", p.Text("HUD/Wickets"));
		Assert.Equal("*Imran Moyo(0)", p.Text("HUD/Striker"));
		// After the skipped dismissal, the first batsman reads Out and the third batsman is marked
		// as on strike.
		Assert.Equal(new[] { "Out", "Batting", "*Batting*" }, p.Texts("Panel/Scoreboard/bstatus/Cell").Take(3));
		Assert.Equal("1", p.Texts("Panel/Scoreboard/bwwic/Cell")[0]);
		Assert.DoesNotContain("[exception]", p.Output);
	}

	[Fact]
	public void ACatchOffTheBatIsOutAndTheNextBatsmanComesIn()
	{
		using Play p = Game();
		Bowl(p);
		// Keypad8 plays the straight shot, and the ball off the bat entering the top fielder's
		// trigger is caught.
		string shown = p.Do("key Keypad8", "hit Bat", "enter Trigger_Top");
		Assert.Contains("[anim] TopFielder: OHCatch", shown);
		Assert.Equal("And its CATCH", p.Text("OutPanel/OutStyle"));
		Assert.Equal("- 1", p.Text("HUD/Wickets"));
		Assert.Equal("*Imran Moyo(0)", p.Text("HUD/Striker"));
		Bowl(p);
		Assert.Equal("0.2", p.Text("HUD/Overs"));
	}

	[Fact]
	public void ABallThatMissesTheBatIntoTheTopFielderIsNoCatch()
	{
		using Play p = Game();
		Bowl(p);
		// Without a bat hit, the top trigger takes no wicket and shows no out panel.
		p.Do("enter Trigger_Top");
		Assert.Equal("- 0", p.Text("HUD/Wickets"));
		Assert.Null(p.Text("OutPanel/OutStyle"));
	}

	// ---------- innings end ----------

	[Fact]
	public void PassingTheChaseWinsAndContinueReplaysWithAFreshManager()
	{
		using Play p = Game();
		// a bowled ball turned not out after fresh stumps stand loses no wicket
		Bowl(p);
		p.Do("hit Wickets", "wait 4");
		p.Call("UnityEngine.Advertisements.Advertisement", "MakeReadyForTest", p.Enum("UnityEngine.Advertisements.ShowResult", "Finished"));
		p.Do("tap Manager.ShowAd2");
		// One more six than the chase divided by six always passes it. For a chase of 230, 230 / 6
		// = 38, and 39 sixes make 234.
		int sixes = Chase(p) / 6 + 1;
		for (int six = 0; six < sixes; six++)
		{
			Bowl(p);
			p.Do("hit Bat", "hit 6");
		}
		p.Do("wait 0.2");
		Assert.Equal("Match Summary", p.Text("Panel/PanelLabel"));
		// No wicket fell, so the margin is 10 wickets. The run total is sixes × 6, followed
		// directly by "Runs".
		Assert.Equal("You Won By 10 Wickets and Scored " + sixes * 6 + "Runs", p.Text("Panel/PanelLabel2"));
		Assert.Contains("[anim] Result: Won", p.Output);
		Assert.Contains("[social] progress 100 on YOUR_ACHIEVEMENT_ID_THRASHING", p.Output);
		Assert.Null(Find(p, "GameplayUI"));

		// Continue reloads the game scene after 2.2. Exactly one Manager must be in it afterwards,
		// with the runs back at 0.
		Assert.Contains("[scene] Gamescene", p.Do("tap Manager.Continue", "wait 2.2"));
		Assert.Single(((System.Collections.IEnumerable)p.Static("UnityEngine.Engine", "SceneObjects")).Cast<dynamic>(), o => o.name == "Manager");
		Assert.Equal(0, Runs(p));
		Bowl(p);
		Assert.Equal("0.1", p.Text("HUD/Overs"));
		Assert.DoesNotContain("[exception]", p.Output);
	}

	[Fact]
	public void ALevelScoreAfterTheLastBallIsADraw()
	{
		using Play p = Game();
		// Scores exactly the chase within 30 balls. For a chase of 65: ten sixes make 60, two twos
		// make 64, a single makes 65, and 17 dots follow.
		int left = Chase(p);
		for (int ball = 0; ball < 30; ball++)
		{
			Bowl(p);
			if (left >= 6) { p.Do("hit Bat", "hit 6"); left -= 6; }
			else if (left >= 2) { p.Do("hit Bat", "hit 2", "wait 0.3"); left -= 2; }
			else if (left == 1) { p.Do("hit Bat", "hit 1", "wait 0.3"); left -= 1; }
			else p.Do("hit Bat", "wait 0.3");
		}
		p.Do("wait 0.2");
		Assert.Equal(Chase(p), Runs(p));
		Assert.Equal("5.0", p.Text("HUD/Overs"));
		Assert.Equal("Its a Draw", p.Text("Panel/PanelLabel2"));
		Assert.Contains("[anim] Result: Draw", p.Output);
		// After the result, no new delivery is prepared even over 12 of waiting.
		Assert.DoesNotContain("[anim] Umpire: UWait2", p.Do("wait 12"));
	}

	[Fact]
	public void TenWicketsLoseByTheRunsShort()
	{
		using Play p = Game();
		LoseByTenWickets(p);
		// All ten wickets fall for no runs, so the margin is the whole ChasingScore.
		Assert.Equal("You Loose By " + Chase(p) + "Runs", p.Text("Panel/PanelLabel2"));
		Assert.Contains("[anim] Result: Loose", p.Output);
		Assert.Equal("- 10", p.Text("HUD/Wickets"));
	}

	/// <summary>
	/// Each ball hits the wickets and skips the video, so every dismissal stands, and ten of them
	/// end the innings.
	/// </summary>
	static void LoseByTenWickets(Play p)
	{
		for (int wicket = 0; wicket < 10; wicket++)
		{
			Bowl(p);
			p.Do("hit Wickets", "tap Manager.skipit");
		}
		p.Do("wait 0.2");
	}

	[Fact]
	public void ContinueTakesAKnockoutThroughItsThreeMatchesThenBackToTheMenu()
	{
		using var p = new Play("Intro");
		p.Do("wait 2.1", "tap UI_Manager.Challenge", "tap UI_Manager.Knockout", "page TeamA1 1", "wait 0.3", "tap UI_Manager.KOPlay");
		MenuTests.IntoTheGame(p);
		// The three opponents are read from prefs before the first match and checked against each
		// match's bowling team.
		string[] opponents = { p.Pref("BowlingTN"), p.Pref("BowlingKOTN"), p.Pref("BowlingKOfinalTN") };
		for (int match = 0; match < 3; match++)
		{
			Assert.Equal("IND", p.Text("HUD/BattingTeam"));
			Assert.Equal(opponents[match], p.Text("HUD/BowlingTeam"));
			LoseByTenWickets(p);
			p.Do("tap Manager.Continue", "wait 2.2");
		}
		// Only the output after the last Continue is searched, so an earlier menu load cannot
		// satisfy the check.
		Assert.Contains("[scene] MainMenu", p.Output.Substring(p.Output.LastIndexOf("> tap Manager.Continue")));
		Assert.DoesNotContain("[exception]", p.Output);
	}

	[Fact]
	public void BackToTheMenuAsksFirstThenLeavesTheInnings()
	{
		using Play p = Game();
		// The quit question comes first. No hides it, and yes loads the main menu and clears
		// Manager.Instance.
		p.Do("tap Manager.BacktoMenu");
		Assert.Equal("Want to Quit Innings?", p.Text("MenuDialog/MenuQuestion"));
		p.Do("tap Manager.No");
		Assert.Null(p.Text("MenuDialog/MenuQuestion"));
		p.Do("tap Manager.BacktoMenu");
		Assert.Contains("[scene] MainMenu", p.Do("tap Manager.yes"));
		Assert.Null(p.Static("Manager", "Instance"));
		p.Do("wait 10");
		Assert.DoesNotContain("[exception]", p.Output);
	}

	// ---------- pause and in-game panels ----------

	[Fact]
	public void EscapeAsksThenLeavesTheInningsForIntroAndTheNextInningsIsPlayed()
	{
		using Play p = Game();
		// Escape opens its own dialog, and yes there goes to the Intro scene. A second quick play
		// from there must bowl normally.
		p.Do("key Escape");
		Assert.Equal("Quit the innings?", p.Text("QuitDialog/QuitQuestion"));
		Assert.Contains("[scene] Intro", p.Do("tap Manager.gamequityes"));
		p.Do("wait 2.1", "tap UI_Manager.QPlay", "page TeamB 3", "wait 0.2", "tap UI_Manager.Next_btn_action", "tap UI_Manager.Next_btn_action");
		MenuTests.IntoTheGame(p);
		Bowl(p);
		Assert.Equal("0.1", p.Text("HUD/Overs"));
		Assert.DoesNotContain("[exception]", p.Output);
	}

	[Fact]
	public void PauseShowsTheChaseAndStopsBowlingUntilContinue()
	{
		using Play p = Game();
		int chase = Chase(p);
		// With no runs and no wickets the label shows 0-0, and the need is one more than the chase
		// over 30 balls.
		p.Do("tap Manager.pause_btn_Action");
		Assert.Equal("PAUSED ( 0-0 )", p.Text("Panel/PanelLabel"));
		Assert.Equal("You Need To Score " + (chase + 1) + " In 30", p.Text("Panel/PanelLabel2"));
		// While paused, no delivery starts in 12. After Continue, the umpire's cue returns within
		// 7.
		Assert.DoesNotContain("[anim] Umpire: UWait2", p.Do("wait 12"));
		Assert.Contains("[anim] HUD: HUDOFFB", p.Do("tap Manager.Continue"));
		p.Until("[anim] Umpire: UWait2", 7);
	}

	[Fact]
	public void ThePracticePausePanelStopsBowlingUntilContinue()
	{
		using var p = new Play("Intro");
		// The info button starts the practice innings, whose own pause panel holds bowling in the
		// same way.
		p.Do("wait 2.1", "tap UI_Manager.info_btn_action");
		MenuTests.IntoTheGame(p);
		p.Do("tap Manager.ppause_btn");
		Assert.NotNull(Find(p, "PracticePause"));
		Assert.DoesNotContain("[anim] Umpire: UWait2", p.Do("wait 12"));
		p.Do("tap Manager.pcontinue_btn");
		Assert.Null(Find(p, "PracticePause"));
		p.Until("[anim] Umpire: UWait2", 7);
	}

	[Fact]
	public void ScoreboardAndControlsTabsAndSoundToggles()
	{
		using Play p = Game();
		// The controls tab empties the scoreboard's name cells, and the board tab fills all 11
		// again.
		p.Do("tap Manager.Controlsbtn");
		Assert.Empty(p.Texts("Panel/Scoreboard/bname/Cell"));
		p.Do("tap Manager.boardbtn");
		Assert.Equal(11, p.Texts("Panel/Scoreboard/bname/Cell").Length);
		// Both toggles turned off silence the pause music and the sounds on continue. Turning
		// music back on plays the game theme at the next pause.
		p.Do("tap Manager.MusicToggleButton", "tap Manager.SFXtoggle");
		Assert.DoesNotContain("[music]", p.Do("tap Manager.pause_btn_Action", "wait 0.2"));
		Assert.DoesNotContain("[sfx]", p.Do("tap Manager.Continue"));
		p.Do("tap Manager.MusicToggleButton");
		Assert.Contains("[music] game theme (loop)", p.Do("tap Manager.pause_btn_Action", "wait 0.2"));
	}

	// ---------- config panel ----------

	[Fact]
	public void TheConfigPanelKeepsForcesInRangeAndSavesThem()
	{
		using Play p = Game();
		// The config texts exist only while the panel is open. HookPower is capped at 4000 and
		// MinForce is raised to 2550, while LoftPower 900 is kept. Saving closes the panel, writes
		// the three prefs and sets RealBall.Hookpower.
		Assert.Null(p.Text("Configpanel/HookPowerText"));
		p.Do("tap Manager.configbtn");
		Assert.Equal("Hook shot Force- 3800", p.Text("Configpanel/HookPowerText"));
		p.Do("set HookPower 5000", "set MinForce 100", "set LoftPower 900");
		Assert.Equal("Hook shot Force- 4000", p.Text("Configpanel/HookPowerText"));
		Assert.Equal("Min Force value- 2550", p.Text("Configpanel/MinForceText"));
		p.Do("tap IFManager.save");
		Assert.Null(p.Text("Configpanel/HookPowerText"));
		Assert.Equal("4000", p.Pref("HPvalue"));
		Assert.Equal("900", p.Pref("LPvalue"));
		Assert.Equal("2550", p.Pref("Minvalue"));
		Assert.Equal(4000f, (float)p.Static("RealBall", "Hookpower"));
	}

	// ---------- scene effects ----------

	[Fact]
	public void CamerasUmpireRunnerBowlerMeterAndCleanUpFollowTheBall()
	{
		using Play p = Game();
		p.Until("[anim] Umpire: UWait2");
		p.Do("hit Pitch");
		// The pitch collider's bounciness reads 0.8 after the ghost ball hits it.
		Assert.Equal(0.8f, (float)p.Component(Tagged(p, "Pitch"), "UnityEngine.MeshCollider").material.bounciness);
		p.Until("[anim] Bowler: Run");
		// The bowler's local x grows during the run-up.
		float start = (float)Tagged(p, "Bowler").transform.localPosition.x;
		p.Do("wait 1");
		Assert.True((float)Tagged(p, "Bowler").transform.localPosition.x > start);
		p.Until("[anim] Bowler: Bowl");
		// At the bowl the ghost ball is gone and the pad marker stays until the ball spot is
		// entered. The meter ball moves right from its start.
		Assert.Null(Tagged(p, "GBall"));
		Assert.NotNull(Tagged(p, "propad"));
		float meter = (float)((dynamic)p.Static("Meter", "initposofMball")).x;
		p.Do("wait 0.2");
		Assert.True((float)Tagged(p, "MBall").transform.localPosition.x > meter);
		p.Do("enter Ballspot");
		Assert.Null(Tagged(p, "propad"));
		p.Do("wait 0.5");
		Assert.Null(Tagged(p, "Ballspot"));

		// The side camera turns on only when the ball enters its trigger after a bat hit. Two
		// seconds later it is off again, and the main camera is on.
		dynamic view = p.Component(Find(p, "CameraTriggerLeft"), "cameraview");
		p.Do("enter CameraTriggerLeft");
		Assert.False((bool)view.cm.enabled);
		p.Do("key Keypad6", "hit Bat", "enter CameraTriggerLeft");
		Assert.True((bool)view.cm.enabled);
		Assert.Contains("[anim] Umpire: Uright", p.Do("enter Jright"));
		Assert.Contains("[anim] Runner: RJ", p.Do("enter Runner"));
		p.Do("wait 2");
		Assert.False((bool)view.cm.enabled);
		Assert.True((bool)p.Component(Tagged(p, "maincam"), "UnityEngine.Camera").enabled);
		// Before "hit 6", the meter ball has moved more than 8 past its start. The hit brings it
		// back to within 8 of the start.
		float moved = (float)Tagged(p, "MBall").transform.localPosition.x;
		p.Do("hit 6");
		Assert.InRange((float)Tagged(p, "MBall").transform.localPosition.x, meter, meter + 8);
		Assert.True(moved > meter + 8);
	}

	// ---------- Super-mode tutorial ----------

	[Fact]
	public void OnTheFirstVisitSuperModeSlowsTheBallAndShowsTheHitHintUntilATap()
	{
		using Play p = Game("super");
		// On the first super-mode ball, time runs at a tenth of normal and the hint and shade
		// show. The right tap removes both, and the bat hit restores a time scale of 1.
		Bowl(p);
		Assert.Equal(0.1f, (float)p.Static("UnityEngine.Time", "timeScale"));
		Assert.Equal("Tap right to hit", p.Text("HitRight"));
		Assert.NotNull(Find(p, "TutorialShade"));
		p.Do("tap Batsman.SuperRight");
		Assert.Null(p.Text("HitRight"));
		Assert.Null(Find(p, "TutorialShade"));
		p.Do("hit Bat");
		Assert.Equal(1f, (float)p.Static("UnityEngine.Time", "timeScale"));
	}
}
