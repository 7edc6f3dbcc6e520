// The scenes, made in code as the editor's scenes would hold them: the objects the scripts look up by tag or
// name, the public fields set, the first animator states, and the prefabs. Placeholder art only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>What the scene wires to a toggle's or slider's change.</summary>
		public static readonly Dictionary<GameObject, Action> OnChange = new Dictionary<GameObject, Action>();

		/// <summary>
		/// The order of registration matches the scene numbers in the section headings below.
		/// "Intro" and "LoadingScene" share the Splash builder. Session.Start calls this before it
		/// resolves a scene name or index.
		/// </summary>
		public static void Register()
		{
			Engine.RegisterScene("Downloader", Downloader);
			Engine.RegisterScene("Intro", Splash);
			Engine.RegisterScene("MainMenu", MainMenu);
			Engine.RegisterScene("LoadingScene", Splash);
			Engine.RegisterScene("ModeSelection", ModeSelectionScene);
			Engine.RegisterScene("Gamescene", Gamescene);
		}

		// ---------- helpers ----------

		static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
		{
			// A plain object; Ui below is the same but adds a RectTransform for canvas content.
			var go = new GameObject(name);
			return Place(go, parent, tag, active);
		}

		static GameObject Ui(string name, GameObject parent = null, string tag = null, bool active = true)
		{
			var go = new GameObject(name, typeof(RectTransform));
			return Place(go, parent, tag, active);
		}

		static GameObject Place(GameObject go, GameObject parent, string tag, bool active)
		{
			// SetParent is called with worldPositionStays false, so the local values are kept
			// under the new parent.
			if (parent != null) go.transform.SetParent(parent.transform, false);
			// A null tag leaves the object's default tag unchanged.
			if (tag != null) go.tag = tag;
			// Passing active false builds the object inactive, so activeInHierarchy is false for
			// it and all its children.
			go.SetActive(active);
			return go;
		}

		static Text Label(string name, GameObject parent, string text = "", string tag = null, bool enabled = true)
		{
			// The enabled flag affects only the Text component; the object itself stays active.
			Text t = Ui(name, parent, tag).AddComponent<Text>();
			t.text = text;
			t.enabled = enabled;
			return t;
		}

		static GameObject Picture(string name, GameObject parent, Sprite sprite = null, bool active = true)
		{
			// The sprite may be null, giving an Image with no sprite.
			GameObject go = Ui(name, parent, null, active);
			go.AddComponent<Image>().sprite = sprite;
			return go;
		}

		static Animator Anim(GameObject go, string state)
		{
			Animator a = go.AddComponent<Animator>();
			// A null state adds the Animator without playing anything. The stub's Play logs only
			// when the state actually changes.
			if (state != null) a.Play(state);
			return a;
		}

		/// <summary>
		/// Art needs a parameterless constructor and only names the new asset; nothing is placed in
		/// the scene.
		/// </summary>
		static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

		/// <summary>A prefab given in a field: a template outside the scene.</summary>
		static GameObject Prefab(GameObject go)
		{
			Engine.MakeTemplate(go);
			return go;
		}

		/// <summary>Fills the public fields the scene left empty with placeholders of the field's type.</summary>
		static void Fill(Component owner)
		{
			// Fill reads only public instance fields. A field is skipped when it holds a value,
			// unless that value is a UnityEngine.Object that compares equal to null.
			foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(owner);
				if (v != null && !(v is UnityEngine.Object o && o == null)) continue;
				Type t = f.FieldType;
				// A missing GameObject becomes a child Picture named after the field, with an
				// Animator added.
				if (t == typeof(GameObject))
				{
					GameObject go = Picture(f.Name, owner.gameObject);
					go.AddComponent<Animator>();
					f.SetValue(owner, go);
				}
				else if (t == typeof(Transform) || t == typeof(RectTransform)) f.SetValue(owner, Ui(f.Name, owner.gameObject).transform);
				else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(owner, Ui(f.Name, owner.gameObject).AddComponent(t));
				else if (typeof(UnityEngine.Object).IsAssignableFrom(t))
				{
					// Assets such as sprites and clips are created unparented and named after
					// their field.
					var art = (UnityEngine.Object)Activator.CreateInstance(t);
					art.name = f.Name;
					f.SetValue(owner, art);
				}
				else if (t.IsArray) f.SetValue(owner, Array.CreateInstance(t.GetElementType(), 0));
			}
		}

		// ---------- scene 0: first-run expansion file check ----------

		static void Downloader()
		{
			GameObject canvas = Ui("Canvas");
			// The Reload label is a child of the button picture.
			FastDownloader d = Obj("Downloader").AddComponent<FastDownloader>();
			d.progressBar = Ui("ProgressBar", canvas).AddComponent<Slider>();
			d.Progress = Label("Progress", canvas);
			d.Playbtn = Picture("ReloadButton", canvas);
			Label("ReloadLabel", d.Playbtn, "Reload");
		}

		// ---------- scenes 1 and 3: splash with a hint ----------

		static void Splash()
		{
			GameObject canvas = Ui("Canvas");
			// This quit dialog is tagged "QC" and active from the start.
			GameObject qc = Ui("QuitDialog", canvas, "QC");
			Label("QuitQuestion", qc, "Do you want to quit?");
			SplashScreen s = Obj("SplashScreen").AddComponent<SplashScreen>();
			s.QC = qc;
			s.SoHint = Label("Hint", canvas);
			s.RotatingObject = Picture("Loader", canvas);
			// stat and stat2 each hold two tips at the same positions, one set in English and one
			// in Hindi.
			s.stat = new[] { "Tip: watch the ball spot and time your shot", "Tip: swipe longer for a bigger hit" };
			s.stat2 = new[] { "सुझाव: गेंद के टप्पे को देखकर शॉट लगाएँ", "सुझाव: बड़े शॉट के लिए लंबा स्वाइप करें" };
			s.EFontsize = 30;
			s.HFontsize = 34;
			s.ET = TextAnchor.MiddleCenter;
			s.HT = TextAnchor.MiddleCenter;
			s.bgmusic = Art<AudioClip>("menu theme");
			// Fill comes last, after every field set above.
			Fill(s);
		}

		// ---------- scene 2: main menu ----------

		static readonly string[] Teams = { "IND", "PAK", "AUS", "SA", "SL", "ENG", "BNG", "NZ", "WI", "ZIM" };

		static GameObject Paging(string name, GameObject parent, Action turned)
		{
			GameObject go = Ui(name, parent);
			// The handler is attached when the pager is built. Session's "page" command calls
			// TurnTo on this HorizontalScrollSnap.
			go.AddComponent<HorizontalScrollSnap>().PageTurned += turned;
			return go;
		}

		static GameObject[] Buttons(string name, int count, GameObject parent, Sprite sprite) =>
			Enumerable.Range(1, count).Select(i => Picture(name + i, parent, sprite)).ToArray();

		static void MainMenu()
		{
			GameObject canvas = Ui("Canvas");
			UI_Manager ui = Obj("UI_Manager").AddComponent<UI_Manager>();
			ui.overselected = Art<Sprite>("selected");
			ui.overdisselect = Art<Sprite>("unselected");
			ui.musicON = Art<Sprite>("music on");
			ui.musicOff = Art<Sprite>("music off");
			ui.sfxON = Art<Sprite>("sfx on");
			ui.sfxOff = Art<Sprite>("sfx off");
			ui.DaySprite = Art<Sprite>("day");
			ui.NightSprite = Art<Sprite>("night");
			// The flags are named "1" to "10" and are used by index 0 to 9 alongside Teams below,
			// so both lists must hold ten entries.
			ui.teamflags = Enumerable.Range(1, 10).Select(i => Art<Sprite>(i.ToString())).ToArray();

			GameObject menu = Ui("Menu", canvas);
			ui.UIE_anim = Anim(Ui("TeamPanels", canvas), "UIEidle");
			ui.Settingsbtn = Anim(Picture("Settings", menu), "SettingsIdle");
			ui.playbtn = Anim(Picture("Play", menu), null);
			ui.practicebtn = Anim(Picture("Practice", menu), null);
			ui.canvasTut = Anim(Ui("Tutorial", canvas), null);
			ui.musicToggle = Picture("MusicToggle", menu, ui.musicON);
			ui.sfxToggle = Picture("SfxToggle", menu, ui.sfxON);

			// The team pickers, lineups and option buttons all hang under the TeamPanels object
			// that UIE_anim animates.
			GameObject teams = ui.UIE_anim.gameObject;
			ui.TeamA = Paging("TeamA", teams, ui.Countryselected);
			ui.TeamB = Paging("TeamB", teams, ui.selectbowlingteam);
			// Both pagers use the same child names, one per team code.
			ui.BattingteamImg = Enumerable.Range(0, 10).Select(i => Picture(Teams[i], ui.TeamA, ui.teamflags[i])).ToArray();
			ui.BowlingteamImg = Enumerable.Range(0, 10).Select(i => Picture(Teams[i], ui.TeamB, ui.teamflags[i])).ToArray();
			ui.Err = Label("SameTeamError", teams, "Choose two different teams").gameObject;
			ui.Teamsopt = Ui("TeamOptions", teams);
			ui.teamselected = Label("BattingTeam", teams);
			ui.OppTeamSelected = Label("BowlingTeam", teams);
			ui.bgbargroup = Ui("BattingLineup", teams);
			ui.Bowlingbgbargroup = Ui("BowlingLineup", teams);
			ui.Userflag = Picture("UserFlag", teams).GetComponent<Image>();
			ui.oppflag = Picture("OpponentFlag", teams).GetComponent<Image>();
			ui.userselected = Label("UserTeam", teams);
			ui.AISelected = Label("OpponentTeam", teams);
			// Every option button starts with the unselected sprite.
			ui.overs_btn = Buttons("Overs", 3, teams, ui.overdisselect);
			ui.Mode_btn = Buttons("Difficulty", 3, teams, ui.overdisselect);
			ui.DayNightbtn = Picture("DayNight", teams, ui.DaySprite);
			ui.DayLabel = Label("DayLabel", ui.DayNightbtn, "Day");
			ui.NightLabel = Label("NightLabel", ui.DayNightbtn, "Night");
			// Back and Next start inactive.
			ui.back_btn = Picture("Back", canvas, null, false);
			ui.Next_btn = Picture("Next", canvas, null, false);
			ui.barimg = Prefab(Picture("Bar", null));
			ui.playernametxt = Prefab(Label("PlayerName", null).gameObject);

			// The challenge canvas and both of its panels start inactive. The knockout panel has
			// 12 slots and the series panel has 5.
			ui.challengecanvas = Ui("Challenges", canvas, null, false);
			ui.knockoutpanel = Ui("Knockout", ui.challengecanvas, null, false);
			// All three team pagers in the challenges, like TeamA, call Countryselected when a
			// page turns.
			ui.TeamA1 = Paging("TeamA1", ui.knockoutpanel, ui.Countryselected);
			ui.teamsinKO = Enumerable.Range(0, 12).Select(i => Picture("KOSlot" + i, ui.knockoutpanel).GetComponent<Image>()).ToArray();
			ui.teamselectedKO = Label("KnockoutTeam", ui.knockoutpanel);
			ui.overs_btn1 = Buttons("KOOvers", 3, ui.knockoutpanel, ui.overdisselect);
			ui.Mode_btn1 = Buttons("KODifficulty", 3, ui.knockoutpanel, ui.overdisselect);
			ui.seriespanel = Ui("Series", ui.challengecanvas, null, false);
			ui.Teamseries = Paging("Teamseries", ui.seriespanel, ui.Countryselected);
			ui.teamsinseries = Enumerable.Range(0, 5).Select(i => Picture("SeriesSlot" + i, ui.seriespanel).GetComponent<Image>()).ToArray();
			ui.teamselectedseries = Label("SeriesTeam", ui.seriespanel);
			ui.overs_btn2 = Buttons("SeriesOvers", 3, ui.seriespanel, ui.overdisselect);
			ui.Mode_btn2 = Buttons("SeriesDifficulty", 3, ui.seriespanel, ui.overdisselect);

			ui.watchvideopanel = Ui("WatchVideo", canvas, null, false);
			ui.watchvideobtn = Picture("WatchVideoButton", ui.watchvideopanel);
			ui.adloading = Label("AdLoading", ui.watchvideopanel, "Loading video...", null, false);
			ui.Panels = Ui("InfoPanels", canvas, null, false);
			ui.panel3 = Ui("CreditsPanel", ui.Panels, null, false);
			ui.Credits = Label("Credits", ui.panel3, "Credits: the cricket game team").gameObject;
			ui.Instructions = Label("Instructions", ui.Panels, "Swipe or tap the shot buttons to hit the ball").gameObject;
			ui.Closebtn = Picture("Close", ui.Panels, null, false);
			ui.Closebtn2 = Picture("Close2", canvas);
			ui.Closebtn2.AddComponent<Animator>();
			ui.Panels2 = Ui("LanguagePanel", canvas, null, false);
			// English starts with the selected sprite and Hindi with the unselected one.
			ui.languagebtn = new[] { Picture("English", ui.Panels2, ui.overselected), Picture("Hindi", ui.Panels2, ui.overdisselect) };
			ui.halloffamepanel = Ui("HallOfFame", canvas, null, false);
			ui.QC = Ui("QuitDialog", canvas, null, false);
			Label("QuitQuestion", ui.QC, "Do you want to quit?");
			ui.bgmusic = Art<AudioClip>("menu theme");
			// Fill comes last, after every field set above.
			Fill(ui);
		}

		// ---------- scene 4: mode selection ----------

		static void ModeSelectionScene()
		{
			GameObject canvas = Ui("Canvas");
			ModeSelection m = Obj("ModeSelection").AddComponent<ModeSelection>();
			// This quit dialog is untagged and active from the start, unlike the main menu's,
			// which starts inactive.
			m.QC = Ui("QuitDialog", canvas);
			Label("QuitQuestion", m.QC, "Back to the main menu?");
			m.RotatingObject = Picture("Loader", canvas);
			m.watchvideopanel = Ui("WatchVideo", canvas, null, false);
			m.watchvideobtn = Picture("WatchVideoButton", m.watchvideopanel);
			m.adloading = Label("AdLoading", m.watchvideopanel, "Loading video...", null, false);
			m.bgmusic = Art<AudioClip>("mode theme");
		}
	}
}
