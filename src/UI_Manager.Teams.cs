/*
 * Builds a match setup from the user's scroll-snap team choices and stores it in PlayerPrefs. In
 * Knockout or Series mode CS draws distinct random opponents from the flag sprites, records their
 * flag numbers, then calls SBT once per opponent after setting teamkono. SBT reads teamkono, has
 * teamlisting load that squad from CricketJsonString into the shared slctBowlingTeam field, and
 * saves it as JSON under a key picked by which opponent it is. CS and SBT also build one name bar
 * per player, and the nested serializable classes carry the team JSON.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System;


public partial class UI_Manager : MonoBehaviour {

	/// <summary>
	/// The branch follows the ChallengeType pref, with every value other than Knockout and Series
	/// taken as a single match. In Knockout and Series it ends with teamkono set to the first-match
	/// opponent, since that SBT call comes last.
	/// </summary>
	public void CS(){
		// Destroy is deferred to the end of the frame, so the old bars still count as children
		// while the new ones are added below.
		foreach (Transform child in bgbargroup.transform) {
			GameObject.Destroy (child.gameObject);
		}

		if (PlayerPrefs.GetString ("ChallengeType") == "Knockout"){
			PlayerPrefs.SetString ("gametype", "Qplay");
			PlayerPrefs.SetInt ("KOmatchno", 0);
			// Clearing every pool and pair list first keeps a second call from mixing in teams
			// from an earlier draw.
			Otherteams.RemoveRange (0, Otherteams.Count);
			semiPair.RemoveRange (0, semiPair.Count);
			otherSemiPairA.RemoveRange (0, otherSemiPairA.Count);
			otherSemiPairB.RemoveRange (0, otherSemiPairB.Count);
			finalPair.RemoveRange (0, finalPair.Count);

			// Builds the draw pool from the flag sprites with duplicates dropped; leftflags is
			// kept as an array copy of the pool for random indexing.
			for (int count = 0; count < teamflags.Length; count++) {
				if (!Otherteams.Contains (teamflags [count])) {
					Otherteams.Add (teamflags [count]);
					leftflags = Otherteams.ToArray ();
				}
			}
			for (f = 0; f < BattingteamImg.Length; f++) {
				// Only the index equal to the scroll snap's current screen acts; if that screen is
				// outside the flag range nothing is selected and SelectedBatTeamId keeps its old
				// value.
				if (f == TeamA1.GetComponent<HorizontalScrollSnap> ().CurrentScreen ()) {
					// Slot 11 shows the user's own flag, which leaves the pool so it can't be
					// drawn as an opponent.
					teamsinKO [11].sprite = teamflags [f];
					Otherteams.Remove (teamflags [f]);
					leftflags = Otherteams.ToArray ();
					SelectedBatTeamId = f;
                    // making list of teams in tournament

                    for (int num = 0; num < 7; num++) {
						// Each of the seven draws takes a random team and removes it, so all slots
						// hold different teams: slot 0 is the first opponent and slots 1 to 6 fill
						// three pairs. Drawing stops once one team is left, so at least 9 distinct
						// flags are needed for all three pairs to hold the two teams the picks
						// below rely on.
						if (leftflags.Length != 0 && leftflags.Length != 1) {
							// The upper bound is exclusive, so j is always a valid leftflags
							// index.
							j = rnd.Next (0, leftflags.Length);
							teamsinKO [num].sprite = leftflags [j];
							if (num == 1 || num == 2) {
								semiPair.Add (leftflags [j]);
                            } else if (num == 3 || num == 4) {
								otherSemiPairA.Add (leftflags [j]);
                            } else if (num == 5 || num == 6) {
								otherSemiPairB.Add (leftflags [j]);
							}
							Otherteams.Remove (leftflags [j]);
							leftflags = Otherteams.ToArray ();
						}
					}
					// Stores the user's team code under BattingTN, which teamselectedKO then
					// shows.
					teamsell ("BattingTN", f);
					teamselectedKO.text = PlayerPrefs.GetString ("BattingTN");
				}
            }
			// Each pick is 0 or 1 and chooses one team of its pair for a later slot; for example
			// semiPick 1 puts the team from draw 2 into slot 9.
			int semiPick = rnd.Next (0, 2);
			int finalPick = rnd.Next (0, 2);
			int otherSemiPickA = rnd.Next (0, 2);
			int otherSemiPickB = rnd.Next (0, 2);
			teamsinKO [9].sprite = semiPair.ToArray () [semiPick];
			teamsinKO [7].sprite = otherSemiPairA.ToArray () [otherSemiPickA];
			teamsinKO [8].sprite = otherSemiPairB.ToArray () [otherSemiPickB];
			// Slot 8 is added before slot 7, so index 0 of finalPair is slot 8's team and index 1 is
			// slot 7's.
			finalPair.Add (teamsinKO [8].sprite);
			finalPair.Add (teamsinKO [7].sprite);
			// Slot 10 can only hold a team from slots 7 or 8, never the semiPair team or the first
			// opponent.
			teamsinKO [10].sprite = finalPair.ToArray () [finalPick];
			// Flag sprite names must be "0" to "10", or the key keeps its previous value. The
			// stored number is later used minus one as a team index.
			stringtoint (teamsinKO [0].sprite.name, "tKO0");
			stringtoint (semiPair.ToArray () [semiPick].name, "tKO1");
			stringtoint (otherSemiPairA.ToArray () [otherSemiPickA].name, "tKOS2A");
			stringtoint (otherSemiPairB.ToArray () [otherSemiPickB].name, "tKOS2B");
			stringtoint (finalPair.ToArray () [finalPick].name, "tKO2");
			// Values are read back from PlayerPrefs, so a key stringtoint left untouched yields
			// its earlier value, or 0 if it was never set.
			teamKO0 = PlayerPrefs.GetInt ("tKO0");
			teamKO1 = PlayerPrefs.GetInt ("tKO1");
			teamKOsemi2A = PlayerPrefs.GetInt ("tKOS2A");
			teamKOsemi2B = PlayerPrefs.GetInt ("tKOS2B");
			teamKO2 = PlayerPrefs.GetInt ("tKO2");
			overs_action (1);
		} else if (PlayerPrefs.GetString ("ChallengeType") == "Series") {
			PlayerPrefs.SetString ("gametype", "Qplay");
			Otherteams.RemoveRange (0, Otherteams.Count);
			// Only the pool and seriesf are cleared here; the Knockout pair lists keep their
			// contents.
			seriesf.Clear ();
			for (int count = 0; count < teamflags.Length; count++) {
				if (!Otherteams.Contains (teamflags [count])) {
					Otherteams.Add (teamflags [count]);
					leftflags = Otherteams.ToArray ();
				}
			}
			for (f = 0; f < BattingteamImg.Length; f++) {
				if (f == Teamseries.GetComponent<HorizontalScrollSnap> ().CurrentScreen ()) {
					Otherteams.Remove (teamflags [f]);
					leftflags = Otherteams.ToArray ();
					SelectedBatTeamId = f;
	
					// Five draws without replacement fill teamsinseries 0 to 4 in order; all
					// succeed with at least 7 distinct flags, otherwise later slots keep their
					// previous sprites.
					for (int num = 0; num < 5; num++) {
						if (leftflags.Length != 0 && leftflags.Length != 1) {
							j = rnd.Next (0, leftflags.Length);
							teamsinseries [num].sprite = leftflags [j];
							seriesf.Add (leftflags [j]);
							Otherteams.Remove (leftflags [j]);
							leftflags = Otherteams.ToArray ();
						}
					}
					teamsell ("BattingTN", f);
					teamselectedseries.text = PlayerPrefs.GetString ("BattingTN");
				}
			}
			// Series reuses the keys tKO0, tKO1, tKOS2A, tKOS2B and tKO2 for its five opponents,
			// so whichever mode ran last owns them.
			stringtoint (teamsinseries [0].sprite.name, "tKO0");
			stringtoint (teamsinseries [1].sprite.name, "tKO1");
			stringtoint (teamsinseries [2].sprite.name, "tKOS2A");
			stringtoint (teamsinseries [3].sprite.name, "tKOS2B");
			stringtoint (teamsinseries [4].sprite.name, "tKO2");
			teamS1 = PlayerPrefs.GetInt ("tKO0");
			teamS2 = PlayerPrefs.GetInt ("tKO1");
			teamS3 = PlayerPrefs.GetInt ("tKOS2A");
			teamS4 = PlayerPrefs.GetInt ("tKOS2B");
			teamS5 = PlayerPrefs.GetInt ("tKO2");
			overs_action (0);
		} else {
			// Single-match path: only the batting choice from TeamA is recorded here; the opponent
			// comes from SBT.
			for (f = 0; f < BattingteamImg.Length; f++) {
				if (f == TeamA.GetComponent<HorizontalScrollSnap> ().CurrentScreen ()) {
					SelectedBatTeamId = f;
					teamsell ("BattingTN", f);
					teamselected.text = PlayerPrefs.GetString ("BattingTN");
					userselected.text = PlayerPrefs.GetString ("BattingTN");
					Userflag.sprite = BattingteamImg [f].GetComponent<Image> ().sprite;
				}
			}
		}
		CricketTeams json = CricketTeams.create (CricketJsonString);
		Team battingTeam = new Team ();
		Player BattingPlayer;
		List<Player> BattingPlayerList = new List<Player>();
		foreach (Team team in json.teams) {
			int tid = Convert.ToInt32(team.team_id);
			// team_id is 1-based: scroll index 3 selects the team whose id is "4".
			if (tid != SelectedBatTeamId + 1) {
				//nothing
			} else {
				battingTeam.team_name = team.team_name;
				battingTeam.team_id = team.team_id;
				// Only the batting fields are copied; bowling_style and bowling_order stay default
				// in the saved list.
				foreach (Player player in team.players) {
					BattingPlayer = new Player ();
					BattingPlayer.player_name = player.player_name;
					BattingPlayer.sno = player.sno;
					BattingPlayer.role = player.role;
					BattingPlayer.batting_style = player.batting_style;
					BattingPlayer.batting_order = player.batting_order;
					BattingPlayerList.Add (BattingPlayer);
				}
				battingTeam.players = BattingPlayerList;
				// OrderBy is a stable sort, so players with equal batting_order keep their JSON
				// order.
				battingTeam.players = battingTeam.players.OrderBy (go => go.batting_order).ToList();
				break;
			}
		}
		// If no id matched, battingTeam keeps its blank fields and is saved that way.
		PlayerPrefs.SetString ("Battinglist", JsonUtility.ToJson (battingTeam));
		GameObject prefabbar;
		GameObject playertxt;

		// The JSON round trip turns Team and Player into BattingTeam and CricketPlayers by
		// matching field names; status has no Player counterpart and stays unset.
		BattingTeam teamCopy = JsonUtility.FromJson<BattingTeam>(JsonUtility.ToJson(battingTeam));
		BattingTeamList = new List<CricketPlayers> ();
		foreach (CricketPlayers item in teamCopy.players){
			BattingTeamList.Add (item);
		}
		int row = 0;
		foreach (CricketPlayers item in BattingTeamList){ 
			// Each player gets a bar prefab with a name label parented under it, so the label's
			// (35, 0) offset is relative to the bar.
			prefabbar = Instantiate (barimg);
			playertxt = Instantiate (playernametxt);
			prefabbar.transform.SetParent (bgbargroup.transform);
			// Bars stack 62 units apart from y -30. For example, the third bar (row = 2) sits at y
			// -154.
			prefabbar.GetComponent <RectTransform>().anchoredPosition = new Vector3 (95, -30, 0) + (new Vector3(0, 0 - 62* row, 0));
			row = row + 1;
			playertxt.transform.SetParent (prefabbar.transform);	
			playertxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(35, 0, 0);
			prefabbar.transform.localScale = new Vector3 (1f, 1f, 1f);
			// The label is stretched 1.9 times vertically relative to its bar.
			playertxt.transform.localScale = new Vector3 (1f, 1.9f, 1f);
			// LanguageId 0 shows name and role at size 16 and 1 shows the name alone in the Hindi
			// font at size 22; any other value leaves the prefab's own text.
			if (PlayerPrefs.GetInt ("LanguageId") == 0){
				playertxt.GetComponent<Text> ().font = Englishfont;
				playertxt.GetComponent<Text>().fontSize = 16;
				playertxt.GetComponent<Text> ().text = item.player_name + " ("+ item.role + ")";
			} else if (PlayerPrefs.GetInt ("LanguageId") == 1){
				playertxt.GetComponent<Text> ().font = Hindifont;
				playertxt.GetComponent<Text>().fontSize = 22;
				playertxt.GetComponent<Text> ().text = item.player_name;
			}
		}
		// Opponents run from final back to first match; each SBT call writes only the list key
		// matching teamkono, so one call per opponent fills all three.
		if (PlayerPrefs.GetString ("ChallengeType") == "Knockout"){
			teamkono = teamKO2 - 1;
			SBT ();
			teamkono = teamKO1 - 1;
			SBT ();
			teamkono = teamKO0 - 1;
			SBT ();

		} else if (PlayerPrefs.GetString ("ChallengeType") == "Series") {
			// Same scheme for five series opponents, last to first, one list key each.
			teamkono = teamS5 - 1;
			SBT ();
			teamkono = teamS4 - 1;
			SBT ();
			teamkono = teamS3 - 1;
			SBT ();
			teamkono = teamS2 - 1;
			SBT ();
			teamkono = teamS1 - 1;
			SBT ();
		} else if (PlayerPrefs.GetString ("ChallengeType") == "WorldTour") {
		} else if (PlayerPrefs.GetString ("ChallengeType") == "Non") {
			// team selection
			SBT ();
		}
	}
	/// <summary>
	/// SBT runs after delay and reads teamkono then.
	/// </summary>
	public void declareteams(int teamIndex, float delay, int matchno){
		// Calling this again before the delay ends overwrites teamkono, so every pending SBT then
		// reads the latest index.
		teamkono = teamIndex;
		// KOmatchno is stored at once, not when SBT runs.
		PlayerPrefs.SetInt ("KOmatchno", matchno);
		Invoke ("SBT", delay);
	}
	/// <summary>
	/// Only the names "0" to "10" store a value. Any other string leaves the key unchanged.
	/// </summary>
	public void stringtoint(string flagName, string key){
		// Matches exact text only, so "07" or " 7" stores nothing.
		if (flagName == "0") {
			PlayerPrefs.SetInt (key, 0);
		} 
		else if (flagName == "1") {
			PlayerPrefs.SetInt (key, 1);
		}
		else if (flagName == "2") {
			PlayerPrefs.SetInt (key, 2);
		}
		else if (flagName == "3") {
			PlayerPrefs.SetInt (key, 3);
		} 
		else if (flagName == "4") {
			PlayerPrefs.SetInt (key, 4);
		} 
		else if (flagName == "5") {
			PlayerPrefs.SetInt (key, 5);
		}
		else if (flagName == "6") {
			PlayerPrefs.SetInt (key, 6);
		}
		else if (flagName == "7") {
			PlayerPrefs.SetInt (key, 7);
		}
		else if (flagName == "8") {
			PlayerPrefs.SetInt (key, 8);
		}
		else if (flagName == "9") {
			PlayerPrefs.SetInt (key, 9);
		}
		else if (flagName == "10") {
			PlayerPrefs.SetInt (key, 10);
		}
	}
	public void teamsell(string teamtype, int i){
		// Indexes 0 to 8 map to fixed codes; every other value, including -1 from a flag numbered
		// 0 and any index of 9 or more, stores "ZIM".
		if (i == 0) {
			PlayerPrefs.SetString (teamtype, "IND");
		} else if (i == 1) {
			PlayerPrefs.SetString (teamtype, "PAK");
		} else if (i == 2) {
			PlayerPrefs.SetString (teamtype, "AUS");
		} else if (i == 3) {
			PlayerPrefs.SetString (teamtype, "SA");
		} else if (i == 4) {
			PlayerPrefs.SetString (teamtype, "SL");
		} else if (i == 5) {
			PlayerPrefs.SetString (teamtype, "ENG");
		} else if (i == 6) {
			PlayerPrefs.SetString (teamtype, "BNG");
		} else if (i == 7) {
			PlayerPrefs.SetString (teamtype, "NZ");
		} else if (i == 8) {
			PlayerPrefs.SetString (teamtype, "WI");
		} else {
			PlayerPrefs.SetString (teamtype, "ZIM");
		}
	} 
	public void KOPlay(){
		// Forces a full garbage collection before the watch-video panel opens.
		GC.Collect ();
		watchvideopanel.SetActive(true);
	}
	public void selectbowlingteam(){
		// SBT runs 0.1 s later and reads the scroll position and teamkono at that time, not at
		// this call.
		Invoke ("SBT", 0.1f);
	}

	/// <summary>
	/// Only a finished ad moves on to the ModeSelection scene; a skipped or failed ad stays on this
	/// screen.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			SceneManager.LoadScene ("ModeSelection");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Copies the team whose id is teamIndex + 1 into slctBowlingTeam, sorted by bowling_order. If no
	/// id matches, the previous contents stay.
	/// </summary>
	public void teamlisting(int teamIndex){
		// Parses CricketJsonString afresh on each call.
		CricketTeams json = CricketTeams.create (CricketJsonString);
		Player BowlingPlayer;
		List<Player> BowlingPlayerList = new List<Player>();
		foreach (Team team in json.teams) {
			// A null team_id converts to 0 and matches nothing; a non-numeric one makes
			// Convert.ToInt32 throw FormatException.
			int tid = Convert.ToInt32(team.team_id);
			if (tid != teamIndex + 1) {
				//nothing
			} else {
				slctBowlingTeam.team_name = team.team_name;
				slctBowlingTeam.team_id = team.team_id;
				// Only the bowling fields are copied; batting_style and batting_order stay
				// default.
				foreach (Player player in team.players) {
					BowlingPlayer = new Player ();
					BowlingPlayer.player_name = player.player_name;
					BowlingPlayer.sno = player.sno;
					BowlingPlayer.role = player.role;
					BowlingPlayer.bowling_style = player.bowling_style;
					BowlingPlayer.bowling_order = player.bowling_order;
					BowlingPlayerList.Add (BowlingPlayer);
				}
				// The players list is replaced, not appended to, so one team's squad never mixes
				// into another's.
				slctBowlingTeam.players = BowlingPlayerList;
				slctBowlingTeam.players = slctBowlingTeam.players.OrderBy (gobow => gobow.bowling_order).ToList();
				break;
			}
		}
	}

	/// <summary>
	/// Loads the squad for teamkono in Knockout and Series, or for the TeamB selection in Non, and
	/// saves it as JSON. If teamkono matches no stored opponent, slctBowlingTeam is still reloaded
	/// but no list key is written; other ChallengeType values only reach the log call.
	/// </summary>
	public void SBT(){
		if (PlayerPrefs.GetString ("ChallengeType") == "Knockout"){
			// Stored numbers are team index plus one, so subtracting one gives teamsell's index;
			// these names are rewritten with the same values on every call.
			teamsell ("BowlingTN", teamKO0 - 1);
			teamsell ("BowlingKOTN", teamKO1 - 1);
			teamsell ("BowlingKOfinalTN", teamKO2 - 1);
			SelectedBowlTeamId = teamkono;
			teamlisting (SelectedBowlTeamId);
			// The chain checks first match, semi and final in that order and writes the first key
			// that matches.
			if (teamkono == teamKO0 - 1) {
				PlayerPrefs.SetString ("Bowlinglist", JsonUtility.ToJson (slctBowlingTeam));
			} else if (teamkono == teamKO1 - 1) {
				PlayerPrefs.SetString ("BowlinglistKOsemi", JsonUtility.ToJson (slctBowlingTeam));
			} else if (teamkono == teamKO2 - 1) {
				PlayerPrefs.SetString ("BowlinglistKOfinal", JsonUtility.ToJson (slctBowlingTeam));
			}
		} else if (PlayerPrefs.GetString ("ChallengeType") == "Series"){
			// Every Series call resets seriesmatchno to 0.
			PlayerPrefs.SetInt ("seriesmatchno", 0);
			teamsell ("BowlingTNinseries1", teamS1 - 1);
			teamsell ("BowlingTNinseries2", teamS2 - 1);
			teamsell ("BowlingTNinseries3", teamS3 - 1);
			teamsell ("BowlingTNinseries4", teamS4 - 1);
			teamsell ("BowlingTNinseries5", teamS5 - 1);
			SelectedBowlTeamId = teamkono;
			teamlisting (SelectedBowlTeamId);
			if (teamkono == teamS1 - 1) {
				// Series matches 1 to 3 share the Bowlinglist, BowlinglistKOsemi and
				// BowlinglistKOfinal keys with Knockout; matches 4 and 5 get keys of their own.
				PlayerPrefs.SetString ("Bowlinglist", JsonUtility.ToJson (slctBowlingTeam));
			} else if (teamkono == teamS2 - 1) {
				PlayerPrefs.SetString ("BowlinglistKOsemi", JsonUtility.ToJson (slctBowlingTeam));
			} else if (teamkono == teamS3 - 1) {
				PlayerPrefs.SetString ("BowlinglistKOfinal", JsonUtility.ToJson (slctBowlingTeam));
			} else if (teamkono == teamS4 - 1) {
				PlayerPrefs.SetString ("BowlingTNlistinseries4", JsonUtility.ToJson (slctBowlingTeam));
			} else if (teamkono == teamS5 - 1) {
				PlayerPrefs.SetString ("BowlingTNlistinseries5", JsonUtility.ToJson (slctBowlingTeam));
			}
		} else if (PlayerPrefs.GetString ("ChallengeType") == "Non"){
			// Non mode redraws the bowling bars, so the old ones are destroyed first, with removal
			// taking effect at the end of the frame.
			foreach (Transform child in Bowlingbgbargroup.transform) {
				GameObject.Destroy (child.gameObject);
			}
			for (int i = 0; i < BowlingteamImg.Length; i++) {
				if (i == TeamB.GetComponent<HorizontalScrollSnap> ().CurrentScreen ()) {
					teamsell ("BowlingTN", i);
					// If the current screen is outside the flag range, SelectedBowlTeamId keeps
					// its previous value and teamlisting reloads that team.
					SelectedBowlTeamId = TeamB.GetComponent<HorizontalScrollSnap> ().CurrentScreen ();
					OppTeamSelected.text = PlayerPrefs.GetString ("BowlingTN");
					AISelected.text = PlayerPrefs.GetString ("BowlingTN");
					oppflag.sprite = BowlingteamImg [i].GetComponent<Image> ().sprite;
				}
			}
			teamlisting (SelectedBowlTeamId);
			PlayerPrefs.SetString ("Bowlinglist", JsonUtility.ToJson (slctBowlingTeam));
			GameObject prefabbar;
			GameObject playertxt;

			// Same round trip as the batting list, into BowlingTeam and CricketPlayers.
			BowlingTeam teamCopy = JsonUtility.FromJson<BowlingTeam>(JsonUtility.ToJson(slctBowlingTeam));
			BowlingTeamList = new List<CricketPlayers> ();
			foreach (CricketPlayers item in teamCopy.players){
				BowlingTeamList.Add (item);
			}
			int row = 0;
			foreach (CricketPlayers item in BowlingTeamList){ 
				prefabbar = Instantiate (barimg);
				playertxt = Instantiate (playernametxt);
				prefabbar.transform.SetParent (Bowlingbgbargroup.transform);
				// Same 62-unit spacing and language rules as the batting bars in CS.
				prefabbar.GetComponent <RectTransform>().anchoredPosition = new Vector3 (95, -30, 0) + (new Vector3(0, 0 - 62* row, 0));
				row = row + 1;
				playertxt.transform.SetParent (prefabbar.transform);	
				playertxt.GetComponent<RectTransform>().anchoredPosition = new Vector3(35, 0, 0);
				prefabbar.transform.localScale = new Vector3 (1f, 1f, 1f);
				playertxt.transform.localScale = new Vector3 (1f, 1.9f, 1f);
				if (PlayerPrefs.GetInt ("LanguageId") == 0){
					playertxt.GetComponent<Text> ().font = Englishfont;
					playertxt.GetComponent<Text>().fontSize = 16;
					playertxt.GetComponent<Text> ().text = item.player_name + " ("+ item.role + ")";
				} else if (PlayerPrefs.GetInt ("LanguageId") == 1){
					playertxt.GetComponent<Text> ().font = Hindifont;
					playertxt.GetComponent<Text>().fontSize = 22;
					playertxt.GetComponent<Text> ().text = item.player_name;
				}
			}
		}
		Debug.Log (PlayerPrefs.GetString("BowlingTNlistinseries2"));
	}
	public void closepong(){
		Closebtn2.GetComponent <Animator> ().Play ("closepong");
	}

	[Serializable]
	public class CricketPlayers{
		public string player_name;
		public string sno;
		public string batting_style;
		public string bowling_style;
		public string role;
		public string status;
		public int batting_order;
		public int bowling_order;
	}
	/// <summary>
	/// BattingTeam and BowlingTeam have identical fields, so either can read JSON written from
	/// Team.
	/// </summary>
	[Serializable]
	public class BattingTeam{
		public string team_name;
		public string team_id;
		public List<CricketPlayers> players;
	}
	[Serializable]
	public class BowlingTeam{
		public string team_name;
		public string team_id;
		public List<CricketPlayers> players;
	}
	/// <summary>
	/// Holds both batting and bowling fields; CS fills only the batting ones and teamlisting only
	/// the bowling ones.
	/// </summary>
	[Serializable]
	public class Player
	{
		public string player_name;
		public string sno;
		public string batting_style;
		public string bowling_style;
		public string role;
		public int batting_order;
		public int bowling_order;
		public static Player create(string str){
			return JsonUtility.FromJson<Player>(str);
		}
	}
	[Serializable]
	public class Team{
		public string team_name;
		public string team_id;
		public List<Player> players;
		public static Team create(string str){
			return JsonUtility.FromJson<Team>(str);
		}
	}
	[Serializable]
	public class CricketTeams{
		public List<Team> teams;
		/// <summary>
		/// The teams list is wrapped in an object because JsonUtility.FromJson needs a top-level
		/// object, not a bare array.
		/// </summary>
		public static CricketTeams create(string str){
			return JsonUtility.FromJson<CricketTeams>(str);
		}
	}
}
