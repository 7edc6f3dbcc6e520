/*
 * Runs the cricket game's main menu. Start loads an English and a Hindi text asset and resets the
 * challenge type. It then restores the saved language and overs choice and animates either the
 * practice or the play button. Choices are saved in PlayerPrefs keys for team codes, overs, mode,
 * day/night, game type and challenge type. The team-selection steps move forward and back by
 * reading the UIE_anim Animator's current state and playing the next one. Update shows an error
 * and hides the team options whenever the batting and bowling ids match, and most buttons also
 * close the settings drawer if it is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public partial class UI_Manager : MonoBehaviour
{
	void Start()
	{
		// Both assets must sit under a Resources folder as text assets, because the `as` cast
		// yields null for anything else and reading .text would then throw.
		EngData = (Resources.Load("EngData") as TextAsset).text;
		HinData = (Resources.Load("HinData") as TextAsset).text;
		// The menu opens on plain team selection; each challenge button sets its own type.
		PlayerPrefs.SetString("ChallengeType", "Non");
		// PlayerPrefs.GetInt returns 0 for an unset key, so a first launch selects language 0
		// (English data) and overs index 0 (5 overs). Language also calls selectTA and selectTB,
		// so the team scroll snaps are positioned here as well.
		Language(PlayerPrefs.GetInt("LanguageId"));
		overs_action(PlayerPrefs.GetInt("TotalOverscount"));
		UIPop();
	}

	/// <summary>
	/// Maps the saved batting team code to a HorizontalScrollSnap starting screen from 1 (IND) to
	/// 10 (ZIM); screen 0 is never chosen here.
	/// </summary>
	void selectTA()
	{
		if (PlayerPrefs.GetString("BattingTN") == "IND")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 1;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "PAK")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 2;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "AUS")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 3;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "SA")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 4;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "SL")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 5;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "ENG")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 6;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "BNG")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 7;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "NZ")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 8;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "WI")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 9;
		}
		else if (PlayerPrefs.GetString("BattingTN") == "ZIM")
		{
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 10;
		}
		else
		{
			// Any code outside the list, an unset key included, is replaced by IND and saved, so
			// later reads of BattingTN agree with the screen shown.
			PlayerPrefs.SetString("BattingTN", "IND");
			TeamA.GetComponent<HorizontalScrollSnap>().StartingScreen = 1;
		}
		// CS is invoked by name after 0.1 s, so it runs on a later frame, and renaming that method
		// would break the call without a compile error.
		Invoke("CS", 0.1f);
	}
	/// <summary>
	/// Mirrors selectTA for the bowling side, but the fallback is PAK on screen 2, so the default
	/// pair never starts with the same team on both sides.
	/// </summary>
	void selectTB()
	{
		if (PlayerPrefs.GetString("BowlingTN") == "IND")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 1;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "PAK")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 2;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "AUS")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 3;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "SA")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 4;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "SL")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 5;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "ENG")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 6;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "BNG")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 7;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "NZ")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 8;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "WI")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 9;
		}
		else if (PlayerPrefs.GetString("BowlingTN") == "ZIM")
		{
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 10;
		}
		else
		{
			PlayerPrefs.SetString("BowlingTN", "PAK");
			TeamB.GetComponent<HorizontalScrollSnap>().StartingScreen = 2;
		}
		Invoke("SBT", 0.1f);
	}
	/// <summary>
	/// gameplayvisited defaults to 0, so a player with fewer than 4 recorded visits sees the
	/// practice button pop and play disabled; from 4 on, the roles swap.
	/// </summary>
	public void UIPop()
	{
		if (PlayerPrefs.GetInt("gameplayvisited") < 4)
		{
			practicebtn.Play("poppractice");
			playbtn.Play("Disabled");
			practicebtn.SetBool("infod", true);
		}
		else
		{
			practicebtn.Play("Disabled");
			playbtn.Play("popplay");
			playbtn.SetBool("playd", true);
		}
	}
	
	/// <summary>
	/// Sets the practice game type with TotalOvers 100, overwriting the value from overs_action.
	/// TotalOverscount is left as it was, so the highlighted overs button no longer matches
	/// TotalOvers.
	/// </summary>
	public void info_btn_action()
	{
		PlayerPrefs.SetString("gametype", "practice");
		PlayerPrefs.SetInt("TotalOvers", 100);
		System.GC.Collect();
		watchvideopanel.SetActive(true);
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
	}
	public void Challenge()
	{
		challengecanvas.SetActive(true);
	}
	public void closechallengecanvas()
	{
		challengecanvas.SetActive(false);
	}
	/// <summary>
	/// ChallengeType stays Knockout until KnockoutClose sets it back to Non, and CS is scheduled
	/// 0.2 s later through Countryselected.
	/// </summary>
	public void Knockout()
	{
		PlayerPrefs.SetString("ChallengeType", "Knockout");
		Countryselected();
		knockoutpanel.SetActive(true);
	}
	public void KnockoutClose()
	{
		PlayerPrefs.SetString("ChallengeType", "Non");
		knockoutpanel.SetActive(false);
	}
	/// <summary>
	/// Only the challenge type changes here; no panel is opened or closed.
	/// </summary>
	public void WorldTour()
	{
		PlayerPrefs.SetString("ChallengeType", "WorldTour");
	}
	public void WorldTourClose()
	{
		PlayerPrefs.SetString("ChallengeType", "Non");
	}
	public void Series()
	{
		PlayerPrefs.SetString("ChallengeType", "Series");
		Countryselected();
		seriespanel.SetActive(true);
	}
	public void SeriesClose()
	{
		PlayerPrefs.SetString("ChallengeType", "Non");
		seriespanel.SetActive(false);
	}
	public void credits_btn_action()
	{
		Instructions.SetActive(false);
		Closebtn.SetActive(true);
		Panels.SetActive(true);
		panel3.SetActive(true);
		Credits.SetActive(true);
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
	}
	public void Language_btn_action()
	{
		Panels2.SetActive(true);
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
	}
	/// <summary>
	/// Opens the drawer from the SettingsOFF or SettingsIdle state and plays SettingsOFF from any
	/// other state, so a press while it is open closes it.
	/// </summary>
	public void settings_btn_action()
	{
		SoundManager.PlaySFX("click");
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsOFF") || Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsIdle"))
		{
			Settingsbtn.Play("SettingsON");
		}
		else
		{
			Settingsbtn.Play("SettingsOFF");
		}
	}
	
	
	public void LeaderBoardButton()
	{
		SoundManager.PlaySFX("click");
		Social.ShowLeaderboardUI();
		halloffamepanel.SetActive(false);
	}
	public void ShowAchievementsButton()
	{
		SoundManager.PlaySFX("click");
		Social.ShowAchievementsUI();
		halloffamepanel.SetActive(false);
	}

	public void closehalloffame()
	{
		Invoke("tut", 0.1f);
		halloffamepanel.SetActive(false);
	}
	public void halloffame()
	{
		halloffamepanel.SetActive(true);
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
	}

	/// <summary>
	/// The current mute state is read from the sprite shown, not from SoundManager. Update forces
	/// the off sprite whenever music is muted, which keeps the two in step.
	/// </summary>
	public void MusicToggleButton()
	{
		SoundManager.PlaySFX("click");
		if (musicToggle.GetComponent<Image>().sprite == musicON)
		{
			musicToggle.GetComponent<Image>().sprite = musicOff;
			SoundManager.MuteMusic(true);

		}
		else
		{
			musicToggle.GetComponent<Image>().sprite = musicON;
			SoundManager.MuteMusic(false);
		}
	}
	public void SFXtoggle()
	{
		SoundManager.PlaySFX("click");
		if (sfxToggle.GetComponent<Image>().sprite == sfxON)
		{
			sfxToggle.GetComponent<Image>().sprite = sfxOff;
			SoundManager.MuteSFX(true);
		}
		else
		{
			sfxToggle.GetComponent<Image>().sprite = sfxON;
			SoundManager.MuteSFX(false);
		}
	}

	/// <summary>
	/// The first team-selection step starts only from UIEidle. A press in any other state just
	/// rewrites the game type and closes settings.
	/// </summary>
	public void QPlay()
	{
		PlayerPrefs.SetString("gametype", "Qplay");
		SoundManager.PlaySFX("click");
		if (UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIEidle"))
		{
			UIE_anim.Play("UIEU1", 0);
			back_btn.SetActive(true);
			Next_btn.SetActive(true);
		}
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
		Invoke("tut", 0.1f);
	}

	public void tut()
	{
	}
	/// <summary>
	/// Step-back logic: from step one (UIEU1, or UIED2 after returning to it) it plays UIED1 and
	/// hides both buttons. From step two (UIEU2) it plays UIED2 and keeps both buttons visible.
	/// UIPop runs first so the main buttons re-animate.
	/// </summary>
	public void back_btn_action()
	{
		UIPop();
		SoundManager.PlaySFX("click");
		if (UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIEU1") || UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIED2"))
		{
			UIE_anim.Play("UIED1", 0);
			back_btn.SetActive(false);
			Next_btn.SetActive(false);
		}
		else if (UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIEU2"))
		{
			UIE_anim.Play("UIED2", 0);
			back_btn.SetActive(true);
			Next_btn.SetActive(true);
		}
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
		Invoke("tut", 0.1f);
	}
	public void panelsback()
	{
		Invoke("tut", 0.1f);
		SoundManager.PlaySFX("click");
		panel3.SetActive(false);
		Panels.SetActive(true);
		Closebtn.SetActive(false);
	}

	public void Lpanelback()
	{
		Invoke("tut", 0.1f);
		SoundManager.PlaySFX("click");
		Panels2.SetActive(false);
	}

	/// <summary>
	/// Index 0 loads the English data into CricketJsonString and index 1 the Hindi data. Any other
	/// index that still has a button only gets highlighted, and an index past the array highlights
	/// nothing; in both cases the stored language id and data are left unchanged.
	/// </summary>
	public void Language(int languageid)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < languagebtn.Length; a++)
		{
			if (a == languageid)
			{
				languagebtn[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("LanguageId", 0);
					CricketJsonString = EngData;
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("LanguageId", 1);
					CricketJsonString = HinData;
				}
			}
			else
			{
				languagebtn[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
		// Re-running both team selectors resets the scroll snaps and schedules CS and SBT again
		// after every language change.
		selectTA();
		selectTB();
	}
	/// <summary>
	/// From step one it moves to UIEU2 only if the batting and bowling ids differ, so identical
	/// teams keep the player on step one. From UIEU2 it opens watchvideopanel.
	/// </summary>
	public void Next_btn_action()
	{
		SoundManager.PlaySFX("click");
		if (UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIEU1") || UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIED2"))
		{
			if (SelectedBatTeamId != SelectedBowlTeamId)
			{
				UIE_anim.Play("UIEU2", 0);
			}
		}
		else if (UIE_anim.GetCurrentAnimatorStateInfo(0).IsName("UIEU2"))
		{
			System.GC.Collect();
			watchvideopanel.SetActive(true);
		}
		if (Settingsbtn.GetCurrentAnimatorStateInfo(0).IsName("SettingsON"))
		{
			Settingsbtn.Play("SettingsOFF");
		}
		Invoke("tut", 0.1f);
	}
	public void gamequityes()
	{
		Application.Quit();
		QC.SetActive(true);
	}
	public void gamequitno()
	{
		Application.CancelQuit();
		QC.SetActive(false);
	}
	/// <summary>
	/// GetKey is true on every frame the key is held, so QC is reactivated each frame during the
	/// press.
	/// </summary>
	void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			QC.SetActive(true);
		}

		// The mute checks only force the off sprites; the on sprites are restored solely by the
		// toggle methods.
		if (SoundManager.IsMusicMuted())
		{
			musicToggle.GetComponent<Image>().sprite = musicOff;

		}
		if (SoundManager.IsSFXMuted())
		{
			sfxToggle.GetComponent<Image>().sprite = sfxOff;

		}
		// Runs every frame, so the error text and team options follow the selected ids right after
		// either one changes.
		if (SelectedBatTeamId == SelectedBowlTeamId)
		{
			Err.GetComponent<Text>().enabled = true;
			Teamsopt.SetActive(false);
		}
		else
		{
			Err.GetComponent<Text>().enabled = false;
			Teamsopt.SetActive(true);
		}
	}

	/// <summary>
	/// Index 0 saves 5 overs and index 1 saves 10; any other index matching a button saves 20.
	/// TotalOverscount stores the index so Start can restore the highlight. For example, oversid 1
	/// highlights button 1 and saves TotalOvers 10 and TotalOverscount 1. An id past the array
	/// clears every highlight and saves nothing.
	/// </summary>
	public void overs_action(int oversid)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < overs_btn.Length; a++)
		{
			if (a == oversid)
			{
				overs_btn[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("TotalOverscount", 0);
					PlayerPrefs.SetInt("TotalOvers", 5);
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("TotalOvers", 10);
					PlayerPrefs.SetInt("TotalOverscount", 1);
				}
				else
				{
					PlayerPrefs.SetInt("TotalOvers", 20);
					PlayerPrefs.SetInt("TotalOverscount", 2);
				}
			}
			else
			{
				overs_btn[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
	}
	/// <summary>
	/// Same logic for a second button set. It writes the same keys, so whichever set was used last
	/// decides the overs.
	/// </summary>
	public void overs_action1(int oversid)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < overs_btn1.Length; a++)
		{
			if (a == oversid)
			{
				overs_btn1[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("TotalOverscount", 0);
					PlayerPrefs.SetInt("TotalOvers", 5);
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("TotalOvers", 10);
					PlayerPrefs.SetInt("TotalOverscount", 1);
				}
				else
				{
					PlayerPrefs.SetInt("TotalOvers", 20);
					PlayerPrefs.SetInt("TotalOverscount", 2);
				}
			}
			else
			{
				overs_btn1[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
	}
	/// <summary>
	/// Third button set sharing the same overs keys; the other sets' highlights are not updated
	/// from here.
	/// </summary>
	public void overs_action2(int oversid)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < overs_btn2.Length; a++)
		{
			if (a == oversid)
			{
				overs_btn2[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("TotalOverscount", 0);
					PlayerPrefs.SetInt("TotalOvers", 5);
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("TotalOvers", 10);
					PlayerPrefs.SetInt("TotalOverscount", 1);
				}
				else
				{
					PlayerPrefs.SetInt("TotalOvers", 20);
					PlayerPrefs.SetInt("TotalOverscount", 2);
				}
			}
			else
			{
				overs_btn2[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
	}
	/// <summary>
	/// The current state is read from the button sprite. The active label is drawn white (255) and
	/// the inactive one grey (120, 120, 120).
	/// </summary>
	public void DayNight()
	{
		if (DayNightbtn.GetComponent<Image>().sprite == DaySprite)
		{
			DayNightbtn.GetComponent<Image>().sprite = NightSprite;
			PlayerPrefs.SetString("DayNight", "Night");
			DayLabel.color = new Color32(120, 120, 120, 255);
			NightLabel.color = new Color32(255, 255, 255, 255);
		}
		else
		{
			DayNightbtn.GetComponent<Image>().sprite = DaySprite;
			PlayerPrefs.SetString("DayNight", "Day");
			NightLabel.color = new Color32(120, 120, 120, 255);
			DayLabel.color = new Color32(255, 255, 255, 255);
		}
	}
	/// <summary>
	/// Saves MODE as the button index for 0 and 1, and as 2 for any higher matching index; an id
	/// past the array only clears highlights.
	/// </summary>
	public void Mode_action(int ModeID)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < Mode_btn.Length; a++)
		{
			if (a == ModeID)
			{
				Mode_btn[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("MODE", 0);
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("MODE", 1);
				}
				else
				{
					PlayerPrefs.SetInt("MODE", 2);
				}
			}
			else
			{
				Mode_btn[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
	}
	/// <summary>
	/// Duplicate of Mode_action for a second button set, writing the same MODE key.
	/// </summary>
	public void Mode_action1(int ModeID)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < Mode_btn1.Length; a++)
		{
			if (a == ModeID)
			{
				Mode_btn1[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("MODE", 0);
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("MODE", 1);
				}
				else
				{
					PlayerPrefs.SetInt("MODE", 2);
				}
			}
			else
			{
				Mode_btn1[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
	}
	/// <summary>
	/// Third mode button set, again writing the shared MODE key.
	/// </summary>
	public void Mode_action2(int ModeID)
	{
		SoundManager.PlaySFX("click");
		for (int a = 0; a < Mode_btn2.Length; a++)
		{
			if (a == ModeID)
			{
				Mode_btn2[a].GetComponent<Image>().sprite = overselected;
				if (a == 0)
				{
					PlayerPrefs.SetInt("MODE", 0);
				}
				else if (a == 1)
				{
					PlayerPrefs.SetInt("MODE", 1);
				}
				else
				{
					PlayerPrefs.SetInt("MODE", 2);
				}
			}
			else
			{
				Mode_btn2[a].GetComponent<Image>().sprite = overdisselect;
			}
		}
	}
	/// <summary>
	/// Uses a 0.2 s delay before CS, longer than the 0.1 s used by selectTA.
	/// </summary>
	public void Countryselected()
	{
		Invoke("CS", 0.2f);
	}
}
