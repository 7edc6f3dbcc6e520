/*
 * Drives the game through Play sessions and checks first run, the splash screens, the menus and
 * mode selection. Each test starts a scene, sends typed commands (wait, tap, page, key, show,
 * prefs) and then asserts on the printed lines, the texts on screen and the stored prefs. The
 * helpers chain together: Menu gets past the splash into quick play, QuickPlay picks the teams,
 * overs and difficulty, and IntoTheGame goes through the video panel and mode selection into
 * Gamescene. Anything a scene reads at startup, such as reachability, the language or the download
 * server's answer, is set before Play starts the scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>First run, splash, menus and mode selection, driven through the host's scenes.</summary>
public class MenuTests
{
	/// <summary>
	/// Relative to the session's data folder; one test writes the file here beforehand, and the
	/// download tests read it back from here afterwards.
	/// </summary>
	const string Obb = "storage/Android/obb/com.example.cricket/main.1.com.example.cricket.obb";

	/// <summary>
	/// Sets the static reachability through reflection; pass it as a Play setup so it is in place
	/// before the scene's first frame.
	/// </summary>
	static void Reachable(Play p, string how) =>
		p.Type("UnityEngine.Application").GetProperty("internetReachability").SetValue(null, p.Enum("UnityEngine.NetworkReachability", how));

	/// <summary>From the menu to the second team panel, India against the team on the given page.</summary>
	internal static Play Menu(string language = null)
	{
		// The setup runs before the scene starts, so Intro already sees LanguageId; language must
		// be numeric text, since int.Parse throws otherwise.
		var p = new Play("Intro", language == null ? null : q => q.Call("UnityEngine.PlayerPrefs", "SetInt", "LanguageId", int.Parse(language)));
		// Intro opens MainMenu after 2 s (checked by the splash test), so 2.1 leaves a margin
		// before tapping quick play.
		p.Do("wait 2.1", "tap UI_Manager.QPlay");
		return p;
	}

	/// <summary>Quick play from the menu into the game, as the README's example.</summary>
	internal static Play QuickPlay(int opponentPage = 3, int overs = 0, string mode = "Real", int difficulty = 0, params string[] menuTaps)
	{
		Play p = Menu();
		// Page 3 is Australia, and overs index 0 stores "5"; the 0.2 s wait lets the page change
		// settle before Next reads the chosen team.
		p.Do("page TeamB " + opponentPage, "wait 0.2", "tap UI_Manager.Next_btn_action", "tap UI_Manager.overs_action " + overs,
			"tap UI_Manager.Mode_action " + difficulty);
		// Extra taps land on the second panel, before the last Next; an empty array runs nothing.
		p.Do(menuTaps);
		// This second Next opens the video panel.
		p.Do("tap UI_Manager.Next_btn_action");
		return IntoTheGame(p, mode);
	}

	/// <summary>From the menu's video panel (no ad ready) through mode selection and loading into the game.</summary>
	internal static Play IntoTheGame(Play p, string mode = "Real")
	{
		// With no ad ready, the 3 s retry moves on to ModeSelection, so 3.1 covers it; 5.2 then
		// covers the mode screen's 3 s video wait plus the loading splash's 2 s before Gamescene.
		p.Do("tap UI_Manager.watchvideo", "wait 3.1", "tap ModeSelection." + mode, "tap ModeSelection.watchvideo", "wait 5.2");
		return p;
	}

	/// <summary>No video ready: the retry 3 s later shows one, and after it is closed early the player can try again.</summary>
	static void RetriedVideoClosedEarlyGivesTheButtonBack(Play p, string screen)
	{
		// Nothing is ready at the tap; the ad is made ready only afterwards, so the first try
		// fails and only the retry shows it.
		p.Do("tap " + screen + ".watchvideo");
		p.Call("Heyzap.HZIncentivizedAd", "MakeReadyForTest", "incentivized_result_incomplete");
		Assert.Contains("[ad] video shown", p.Do("wait 3.1"));
		// Text returns null when no line matches, so a null means the loading label has gone.
		Assert.Null(p.Text("WatchVideo/AdLoading"));
		Assert.NotNull(p.Call("UnityEngine.GameObject", "Find", "WatchVideoButton"));
	}

	static string WaitFor(Play p, string text)
	{
		// Polls at most 200 times, for about 5 s of real time and 4 s of game time; the real sleep
		// gives the download, served on another thread, time to answer.
		for (int i = 0; i < 200 && !p.Output.Contains(text); i++)
		{
			Thread.Sleep(25);
			p.Do("wait 0.02");
		}
		// Returns everything printed, whether or not the text appeared, so the caller must assert
		// on it.
		return p.Output;
	}

	// ---------- first-run expansion file check ----------

	[Fact]
	public void FirstRunWithTheExpansionFileGoesToIntro()
	{
		// A fresh folder with the expansion file already in place; Play uses it as its data folder
		// and deletes it on Dispose.
		string data = Directory.CreateTempSubdirectory("cricket").FullName;
		Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, Obb)));
		File.WriteAllText(Path.Combine(data, Obb), "obb");
		using var p = new Play("Downloader", null, data);
		p.Do("wait 0.1");
		Assert.Contains("[phone] com.brinenix.rcc.dummyactivity.DummyActivity.Launch", p.Output);
		Assert.Contains("[scene] Intro", p.Output);
	}

	[Fact]
	public void FirstRunOfflineWithoutTheFileAsksToConnect()
	{
		// Offline and with no file, the game must stay put; 6 s outlasts the 5.1 s the other tests
		// wait for Intro.
		using var p = new Play("Downloader", q => Reachable(q, "NotReachable"));
		Assert.Equal("First Time: Please connect to internet and restart the game", p.Text("Progress"));
		Assert.DoesNotContain("[scene] Intro", p.Do("wait 6"));
	}

	[Fact]
	public void FirstRunDownloadsTheFileThroughTheProxyThenGoesToIntro()
	{
		byte[] obb = Encoding.ASCII.GetBytes("expansion file");
		// Set before Play starts, so the very first request already gets these bytes.
		DownloadHost.Answer(obb);
		using var p = new Play("Downloader", q => Reachable(q, "ReachableViaLocalAreaNetwork"));
		// The two spaces are part of the message as the game prints it.
		Assert.Contains("download  completed", WaitFor(p, "download  completed"));
		// Proves the client tunnelled through the proxy before requesting the file.
		Assert.Equal("CONNECT downloads.example:443 HTTP/1.1\nGET /cricket/obbs/rcwc_v1.main.obb HTTP/1.1", DownloadHost.LastRequest);
		Assert.Equal(obb, File.ReadAllBytes(Path.Combine(p.Data, Obb)));
		Assert.Equal("Lets Play", p.Text("Progress"));
		Assert.Contains("[scene] Intro", p.Do("wait 5.1"));
	}

	[Fact]
	public void AFailedDownloadOffersAReloadThatTriesAgain()
	{
		// A null answer makes the server reply 404 with a short body, which the game must treat as
		// a failure.
		DownloadHost.Answer(null);
		using var p = new Play("Downloader", q => Reachable(q, "ReachableViaLocalAreaNetwork"));
		WaitFor(p, "download  failed");
		Assert.Equal("Re-Load Game", p.Text("Progress"));
		Assert.Equal("Reload", p.Text("ReloadButton/ReloadLabel"));
		// A failed download must leave no partial file behind.
		Assert.False(File.Exists(Path.Combine(p.Data, Obb)));

		// The new answer has to be in place before the reload tap sends its request.
		DownloadHost.Answer(Encoding.ASCII.GetBytes("expansion file"));
		p.Do("tap FastDownloader.reload");
		WaitFor(p, "download  completed");
		Assert.Contains("[scene] Intro", p.Do("wait 5.1"));
	}

	// ---------- splash ----------

	[Fact]
	public void IntroShowsAHintPlaysMusicAndOpensTheMenuAfterTwoSeconds()
	{
		using var p = new Play("Intro");
		Assert.StartsWith("Tip:", p.Text("Hint"));
		// At 1.9 s the menu has not opened yet; a further 0.2 s, 2.1 s in all, crosses the 2 s
		// mark.
		Assert.Contains("[music] menu theme (loop)", p.Do("wait 1.9"));
		Assert.DoesNotContain("[scene] MainMenu", p.Output);
		Assert.Contains("[scene] MainMenu", p.Do("wait 0.2"));
	}

	[Fact]
	public void TheLoadingSplashShowsTheHintInHindiAndLoadsTheGame()
	{
		// LanguageId 1 selects Hindi; it is set before the scene reads it.
		using var p = new Play("LoadingScene", q => q.Call("UnityEngine.PlayerPrefs", "SetInt", "LanguageId", 1));
		Assert.StartsWith("सुझाव", p.Text("Hint"));
		// Unlike Intro, the loading splash starts no music.
		Assert.DoesNotContain("[music]", p.Do("wait 0.1"));
		Assert.Contains("[scene] Gamescene", p.Do("wait 2.1"));
	}

	[Fact]
	public void EscapeOnTheSplashAsksBeforeQuitting()
	{
		using var p = new Play("Intro");
		// Closed, the dialog shows no text, so Text returns null.
		Assert.Null(p.Text("QuitDialog/QuitQuestion"));
		p.Do("key Escape");
		Assert.Equal("Do you want to quit?", p.Text("QuitDialog/QuitQuestion"));
		p.Do("tap SplashScreen.gamequitno");
		Assert.Null(p.Text("QuitDialog/QuitQuestion"));
		p.Do("key Escape");
		Assert.Contains("[quit]", p.Do("tap SplashScreen.gamequityes"));
	}

	[Fact]
	public void EscapeOnTheLoadingSplashConfirmsBackToTheMenu()
	{
		using var p = new Play("LoadingScene");
		// Here confirming goes back to the menu rather than quitting the app.
		Assert.Contains("[scene] MainMenu", p.Do("key Escape", "tap SplashScreen.gamequityes"));
		Assert.DoesNotContain("[quit]", p.Output);
	}

	// ---------- quick play ----------

	[Fact]
	public void QuickPlayIndiaAgainstAustraliaReachesTheGameWithBothSidesAndATarget()
	{
		using Play p = QuickPlay();
		Assert.Contains("[scene] ModeSelection", p.Output);
		Assert.Contains("[scene] LoadingScene", p.Output);
		Assert.Contains("[scene] Gamescene", p.Output);
		Assert.Equal("IND", p.Text("HUD/BattingTeam"));
		Assert.Equal("AUS", p.Text("HUD/BowlingTeam"));
		// Overs index 0 gives the first option, 5 overs.
		Assert.Equal("5", p.Pref("TotalOvers"));
		Assert.Equal("Real", p.Pref("GameMode"));
		Assert.DoesNotContain("[exception]", p.Output);
	}

	[Fact]
	public void TheMenuListsBothLineUpsForTheChosenTeams()
	{
		using Play p = Menu();
		p.Do("page TeamB 3", "wait 0.2");
		string shown = p.Do("show");
		// show prints one line per text, so each side's lines list its line-up.
		string[] batting = shown.Split('\n').Where(l => l.StartsWith("[text] TeamPanels/BattingLineup/Bar/PlayerName: ")).ToArray();
		string[] bowling = shown.Split('\n').Where(l => l.StartsWith("[text] TeamPanels/BowlingLineup/Bar/PlayerName: ")).ToArray();
		Assert.Equal(11, batting.Length);
		Assert.Equal(11, bowling.Length);
		Assert.Contains("Arjun Rao (Batsman)", batting[0]);
		Assert.Contains("(Bowler)", bowling[0]);
		Assert.Equal("AUS", p.Text("TeamPanels/OpponentTeam"));
		Assert.Contains("\"team_name\":\"Australia\"", p.Pref("Bowlinglist"));
	}

	[Fact]
	public void TheSameTeamOnBothSidesShowsTheErrorAndNextDoesNotAdvance()
	{
		using Play p = Menu();
		// Page 1 is India, the same team as the batting side.
		p.Do("page TeamB 1", "wait 0.2");
		Assert.Equal("Choose two different teams", p.Text("TeamPanels/SameTeamError"));
		// UIEU2 is the animation Next plays when it moves on, so its absence means the panel
		// stayed.
		Assert.DoesNotContain("UIEU2", p.Do("tap UI_Manager.Next_btn_action"));
		p.Do("page TeamB 2", "wait 0.2");
		Assert.Null(p.Text("TeamPanels/SameTeamError"));
		Assert.Contains("[anim] TeamPanels: UIEU2", p.Do("tap UI_Manager.Next_btn_action"));
		Assert.Contains("[anim] TeamPanels: UIED2", p.Do("tap UI_Manager.back_btn_action"));
	}

	[Fact]
	public void OversDifficultyAndDayNightAreStored()
	{
		using Play p = Menu();
		// a new player who chooses no overs gets the first option
		Assert.Equal("5", p.Pref("TotalOvers"));
		// Overs index 2 stores 20 and index 1 stores 10, while TotalOverscount keeps the index
		// itself; each DayNight tap flips the value.
		p.Do("tap UI_Manager.overs_action 2", "tap UI_Manager.Mode_action 2", "tap UI_Manager.DayNight");
		Assert.Equal("20", p.Pref("TotalOvers"));
		Assert.Equal("2", p.Pref("TotalOverscount"));
		Assert.Equal("2", p.Pref("MODE"));
		Assert.Equal("Night", p.Pref("DayNight"));
		p.Do("tap UI_Manager.overs_action 1", "tap UI_Manager.DayNight");
		Assert.Equal("10", p.Pref("TotalOvers"));
		Assert.Equal("Day", p.Pref("DayNight"));
	}

	[Fact]
	public void NextFromTheSecondPanelOpensTheVideoPanelAndAFinishedAdGoesOn()
	{
		using Play p = Menu();
		// The first Next opens the second panel, and the second Next opens the video panel.
		p.Do("page TeamB 2", "wait 0.2", "tap UI_Manager.Next_btn_action", "tap UI_Manager.Next_btn_action");
		// A Skipped result must not move on to the next scene.
		p.Call("UnityEngine.Advertisements.Advertisement", "MakeReadyForTest", p.Enum("UnityEngine.Advertisements.ShowResult", "Skipped"));
		Assert.DoesNotContain("[scene]", p.Do("tap UI_Manager.watchvideo"));
		// After the skipped ad, the retry path runs with the other ad network's incomplete result.
		RetriedVideoClosedEarlyGivesTheButtonBack(p, "UI_Manager");
		p.Call("UnityEngine.Advertisements.Advertisement", "MakeReadyForTest", p.Enum("UnityEngine.Advertisements.ShowResult", "Finished"));
		// Only a finished video goes on to mode selection.
		Assert.Contains("[scene] ModeSelection", p.Do("tap UI_Manager.watchvideo"));
	}

	// ---------- practice ----------

	[Fact]
	public void PracticeStoresAHundredOversAndStartsAPracticeInnings()
	{
		using var p = new Play("Intro");
		// The info button starts practice and stores 100 overs.
		p.Do("wait 2.1", "tap UI_Manager.info_btn_action");
		Assert.Equal("practice", p.Pref("gametype"));
		Assert.Equal("100", p.Pref("TotalOvers"));
		IntoTheGame(p);
		// Drops the "Target:" prefix, for example "Target:4500" gives 4500, and checks it falls
		// between 4001 and 5000.
		Assert.InRange(int.Parse(p.Text("HUD/Target").Substring("Target:".Length)), 4001, 5000);
		Assert.Contains("[music] game theme (loop)", p.Output);
		Assert.DoesNotContain("[exception]", p.Output);
	}

	// ---------- knockout and series draws ----------

	static string[] Slots(Play p, string field, int count)
	{
		// Reads the array field on the UI_Manager instance through reflection, then each slot's
		// sprite name through dynamic.
		dynamic ui = p.Static("UI_Manager", "Instance");
		dynamic slots = p.Type("UI_Manager").GetField(field).GetValue(ui);
		// The names compare with page numbers: the player's team from page 3 appears as "3".
		return Enumerable.Range(0, count).Select(i => (string)slots[i].sprite.name).ToArray();
	}

	[Fact]
	public void AKnockoutDrawsSevenDistinctOpponentsAndStoresThreeLineUps()
	{
		using var p = new Play("Intro");
		// Page 3 is the player's team in the knockout, and the 0.3 s wait lets the draw finish.
		p.Do("wait 2.1", "tap UI_Manager.Challenge", "tap UI_Manager.Knockout", "page TeamA1 3", "wait 0.3");
		string[] drawn = Slots(p, "teamsinKO", 12);
		// Slots 0–6 hold seven different opponents, none of them the player's team, which sits in
		// slot 11.
		Assert.Equal(7, drawn.Take(7).Distinct().Count());
		Assert.DoesNotContain("3", drawn.Take(7));
		Assert.Equal("3", drawn[11]);
		// Slots 7–9 hold the winners of the pairs 3–4, 5–6 and 1–2, and slot 10 holds the winner
		// between slots 7 and 8.
		Assert.Contains(drawn[9], drawn.Skip(1).Take(2));
		Assert.Contains(drawn[7], drawn.Skip(3).Take(2));
		Assert.Contains(drawn[8], drawn.Skip(5).Take(2));
		Assert.Contains(drawn[10], new[] { drawn[7], drawn[8] });
		Assert.Equal("AUS", p.Text("Challenges/Knockout/KnockoutTeam"));
		Assert.Equal("Knockout", p.Pref("ChallengeType"));
		Assert.Equal("10", p.Pref("TotalOvers"));
		Assert.Equal("0", p.Pref("KOmatchno"));
		// All three stages store a bowling line-up with at least one player.
		foreach (string key in new[] { "Bowlinglist", "BowlinglistKOsemi", "BowlinglistKOfinal" })
			Assert.Contains("\"players\":[{", p.Pref(key));
		Assert.Contains("\"team_name\":\"Australia\"", p.Pref("Battinglist"));

		// the winner of a pair is drawn, so the first team of a pair goes through too
		for (int draw = 0; drawn[9] != drawn[1]; draw++, drawn = Slots(p, "teamsinKO", 12))
		{
			Assert.True(draw < 20, "the second team went through in 20 draws");
			p.Do("tap UI_Manager.Countryselected", "wait 0.3");
		}

		// the semi-final's line-up declared later keeps the match number it is declared for
		p.Type("UI_Manager").GetMethod("declareteams").Invoke(p.Static("UI_Manager", "Instance"), new object[] { (int)p.Static("UI_Manager", "teamKO1") - 1, 0.1f, 1 });
		p.Do("wait 0.2");
		Assert.Equal("1", p.Pref("KOmatchno"));
	}

	[Fact]
	public void ASeriesDrawsFiveDistinctOpponents()
	{
		using var p = new Play("Intro");
		// Page 1 is India, so none of the five drawn teams may be "1".
		p.Do("wait 2.1", "tap UI_Manager.Challenge", "tap UI_Manager.Series", "page Teamseries 1", "wait 0.3");
		string[] drawn = Slots(p, "teamsinseries", 5);
		Assert.Equal(5, drawn.Distinct().Count());
		Assert.DoesNotContain("1", drawn);
		Assert.Equal("IND", p.Text("Challenges/Series/SeriesTeam"));
		Assert.Equal("5", p.Pref("TotalOvers"));
		// Each of the series' five bowling sides must be someone other than India.
		for (int i = 1; i <= 5; i++) Assert.NotEqual("IND", p.Pref("BowlingTNinseries" + i));
		p.Do("tap UI_Manager.SeriesClose");
		// Closing the series resets the challenge type to "Non".
		Assert.Equal("Non", p.Pref("ChallengeType"));
	}

	// ---------- language ----------

	[Fact]
	public void HindiShowsNamesOnlyAndEnglishNamesWithRoles()
	{
		using Play p = Menu();
		// Hindi shows only the player's name, without the role in brackets.
		p.Do("tap UI_Manager.Language 1", "wait 0.2");
		Assert.Equal("1", p.Pref("LanguageId"));
		string first = p.Text("TeamPanels/BattingLineup/Bar/PlayerName");
		Assert.Equal("अर्जुन राव", first);
		p.Do("tap UI_Manager.Language 0", "wait 0.2");
		Assert.Equal("Arjun Rao (Batsman)", p.Text("TeamPanels/BattingLineup/Bar/PlayerName"));
	}

	// ---------- menu panels ----------

	[Fact]
	public void MenuPanelsOpenAndClose()
	{
		using var p = new Play("Intro");
		p.Do("wait 2.1");
		// Opening the credits also closes settings.
		Assert.Contains("[anim] Settings: SettingsON", p.Do("tap UI_Manager.settings_btn_action"));
		Assert.Contains("[anim] Settings: SettingsOFF", p.Do("tap UI_Manager.credits_btn_action"));
		Assert.Equal("Credits: the cricket game team", p.Text("InfoPanels/CreditsPanel/Credits"));
		p.Do("tap UI_Manager.panelsback");
		Assert.Null(p.Text("InfoPanels/CreditsPanel/Credits"));
		p.Do("tap UI_Manager.halloffame");
		Assert.NotNull(p.Call("UnityEngine.GameObject", "Find", "HallOfFame"));
		// Not signed in, the social buttons only print a message.
		Assert.Contains("[social] leaderboards: not signed in", p.Do("tap UI_Manager.LeaderBoardButton"));
		p.Do("tap UI_Manager.halloffame");
		Assert.Contains("[social] achievements: not signed in", p.Do("tap UI_Manager.ShowAchievementsButton"));
		p.Do("tap UI_Manager.Language_btn_action");
		Assert.NotNull(p.Call("UnityEngine.GameObject", "Find", "LanguagePanel"));
		p.Do("tap UI_Manager.Lpanelback");
		Assert.Null(p.Call("UnityEngine.GameObject", "Find", "LanguagePanel"));
		// On the main menu, confirming the quit dialog quits the app.
		Assert.Contains("[quit]", p.Do("tap UI_Manager.gamequityes"));
	}

	[Fact]
	public void MusicAndSoundTogglesMute()
	{
		using var p = new Play("Intro");
		// Turns off both music and sound; the later taps then check each one.
		p.Do("wait 2.1", "tap UI_Manager.MusicToggleButton", "tap UI_Manager.SFXtoggle");
		Assert.DoesNotContain("[sfx]", p.Do("tap UI_Manager.settings_btn_action"));
		p.Do("tap UI_Manager.SFXtoggle");
		Assert.Contains("[sfx] click", p.Do("tap UI_Manager.settings_btn_action"));
		// With music off, no music plays even through practice, the video and 6 s of loading into
		// the game.
		Assert.DoesNotContain("[music]", p.Do("tap UI_Manager.info_btn_action", "tap UI_Manager.watchvideo", "wait 6"));
	}

	// ---------- mode selection ----------

	[Fact]
	public void ModeSelectionStoresTheModeThenLoadsTheGame()
	{
		using var p = new Play("ModeSelection");
		p.Do("tap ModeSelection.super");
		Assert.Equal("Super", p.Pref("GameMode"));
		// With no ad ready, the label reads "Loading video..." and the retry moves on.
		p.Do("tap ModeSelection.watchvideo");
		Assert.Equal("Loading video...", p.Text("WatchVideo/AdLoading"));
		// The scene changes after about 3 s: not by 2.9 s, but by 3.1 s.
		Assert.DoesNotContain("[scene] LoadingScene", p.Do("wait 2.9"));
		Assert.Contains("[scene] LoadingScene", p.Do("wait 0.2"));
	}

	[Fact]
	public void ModeSelectionVideoLoadsOnlyWhenWatchedToTheEnd()
	{
		using var p = new Play("ModeSelection");
		p.Do("tap ModeSelection.Real");
		// Made ready before the tap, so the first tap already shows an incomplete video.
		p.Call("Heyzap.HZIncentivizedAd", "MakeReadyForTest", "incentivized_result_incomplete");
		Assert.DoesNotContain("[scene]", p.Do("tap ModeSelection.watchvideo"));
		RetriedVideoClosedEarlyGivesTheButtonBack(p, "ModeSelection");
		p.Call("Heyzap.HZIncentivizedAd", "MakeReadyForTest", "incentivized_result_complete");
		// Only a complete video goes on to loading.
		Assert.Contains("[scene] LoadingScene", p.Do("tap ModeSelection.watchvideo"));
	}

	[Fact]
	public void EscapeInModeSelectionOffersTheMenu()
	{
		using var p = new Play("ModeSelection");
		p.Do("key Escape");
		// In mode selection, Escape asks about the menu instead of quitting.
		Assert.Equal("Back to the main menu?", p.Text("QuitDialog/QuitQuestion"));
		Assert.Contains("[scene] MainMenu", p.Do("tap ModeSelection.gamequityes"));
	}
}
