// Scene 5, the game: the manager and its HUD, the players, the pitch and stumps, fielders, cameras, ground
// colliders and the prefabs the scripts load by name. Placeholder art only.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Builds a named, tagged object at a world position with a BoxCollider. The position is
		/// assigned after Place has parented the object, so the coordinates given are world
		/// coordinates even for children, such as the bat parts under the batsman. Pass trigger
		/// true for volumes that report entry rather than collision.
		/// </summary>
		static GameObject Body(string name, string tag, Vector3 position, GameObject parent = null, bool trigger = false)
		{
			GameObject go = Obj(name, parent, tag);
			go.transform.position = position;
			go.AddComponent<BoxCollider>().isTrigger = trigger;
			return go;
		}

		/// <summary>
		/// Returns a one-element array holding a single child named after the owner plus "Mesh",
		/// for example "BatsmanMesh"; each caller then adds the SkinnedMeshRenderer to element 0.
		/// </summary>
		static GameObject[] Mesh(GameObject owner) => new[] { Obj(owner.name + "Mesh", owner) };

		/// <summary>
		/// Builds both the pitch stumps and the "Wickets" prefab. The Animator is required because
		/// wickets.OnCollisionEnter plays "fall" through GetComponent&lt;Animator&gt;() before it
		/// records the dismissal.
		/// </summary>
		static GameObject Stumps(Vector3 position)
		{
			GameObject w = Body("Wickets", "Wickets", position);
			w.AddComponent<wickets>();
			w.AddComponent<Animator>();
			return w;
		}

		/// <summary>
		/// A life above zero adds a dball component holding that value; zero adds none. RealBall
		/// passes 0, GhostBall 3 and dBall 2. The SphereCollider is what Session.Enter hands to
		/// OnTriggerEnter through GetComponent&lt;Collider&gt;().
		/// </summary>
		static GameObject Ball(string name, string tag, float life)
		{
			GameObject go = Obj(name, null, tag);
			go.AddComponent<Rigidbody>();
			go.AddComponent<SphereCollider>();
			if (life > 0) go.AddComponent<dball>().value = life;
			return go;
		}

		static void Gamescene()
		{
			// Every HUD, panel and dialog below hangs under this one canvas root.
			GameObject canvas = Ui("Canvas");
			Manager m = Obj("Manager").AddComponent<Manager>();

			// HUD
			m.HUD = Ui("HUD", canvas);
			m.HUD.AddComponent<Animator>();
			m.CountryBatting = Label("BattingTeam", m.HUD);
			m.CountryBowling = Label("BowlingTeam", m.HUD);
			m.RunsText = Label("Runs", m.HUD);
			m.wicketsOutText = Label("Wickets", m.HUD);
			m.overs = Label("Overs", m.HUD, "", "Overtext");
			m.Target = Label("Target", m.HUD);
			m.StrikerName = Label("Striker", m.HUD);
			m.RunnerName = Label("NonStriker", m.HUD);
			m.BowlerName = Label("Bowler", m.HUD);
			m.PlayerColor2 = Picture("TeamColour", m.HUD);
			// These two labels are kept in no field, so their tags "T2" and "LH" are the only way
			// to reach them.
			Label("OverRow", m.HUD, "", "T2");
			Label("LastHit", m.HUD, "", "LH");
			m.Establishment = Label("Establishment", canvas);
			// Anim starts each of these effect panels in its idle state, so the stub Animator logs
			// that state once at load.
			m.ScAn = Ui("ScoreFX", canvas, "ScAn");
			Anim(m.ScAn, "ScoreFXidle");
			m.OCfx = Ui("OverComplete", canvas);
			Anim(m.OCfx, "ocidle");
			m.PL = Ui("OutPanel", canvas);
			Anim(m.PL, "playerlostidle");
			m.PLname = Label("OutName", m.PL);
			m.PLscored = Label("OutScore", m.PL);
			m.PLOutStyle = Label("OutStyle", m.PL);
			// The NOT OUT text starts hidden and the scene keeps only its GameObject.
			m.notouttxt = Label("NotOut", canvas, "NOT OUT").gameObject;
			m.notouttxt.SetActive(false);
			// The tutorial shade starts inactive. The two hit hints stay active but have their
			// Text disabled, so Session.Show does not print them until the text is enabled.
			m.trans = Ui("TutorialShade", canvas, null, false);
			m.hitright = Label("HitRight", canvas, "Tap right to hit", null, false);
			m.hitLeft = Label("HitLeft", canvas, "Tap left to hit", null, false);

			// pause and summary panel
			GameObject panel = Ui("Panel", canvas);
			m.panelLabel = Label("PanelLabel", panel);
			m.panelLabel2 = Label("PanelLabel2", panel, "", "PLabel2");
			m.youwonLoose = Ui("Result", panel, "youwonLoose");
			Anim(m.youwonLoose, "IdleStat");
			// These sprites are created before the pictures so that the Continue button starts
			// with the retry sprite.
			m.Retrysprite = Art<Sprite>("retry");
			m.Continuesprite = Art<Sprite>("continue");
			m.Nextsprite = Art<Sprite>("next");
			m.retry = Picture("Continue", panel, m.Retrysprite);
			m.scoreboard_btn = Picture("ScoreboardTab", panel);
			m.controls_btn = Picture("ControlsTab", panel);
			m.SBbtn = Label("ScoreboardTabLabel", m.scoreboard_btn, "Scoreboard");
			m.CPbtn = Label("ControlsTabLabel", m.controls_btn, "Controls");
			m.scoreboard = Ui("Scoreboard", panel);
			// Each scoreboard group is tagged with its own name and parented to the scoreboard.
			foreach (string group in new[] { "bgbargrp", "bname", "bstatus", "bruns", "bballs", "bwbgbargrp", "bwname", "bwwic", "bwovrs" })
				Ui(group, m.scoreboard, group);
			m.controlspanel = Ui("ControlsHelp", panel);
			// The row and cell templates are built with no parent, outside the canvas, and passed
			// through Prefab.
			m.barprefab = Prefab(Picture("Row", null));
			m.txtprefab = Prefab(Label("Cell", null).gameObject);
			m.MenuDia = Ui("MenuDialog", canvas);
			m.MenuDialog = Label("MenuQuestion", m.MenuDia);
			m.QC = Ui("QuitDialog", canvas);
			Label("QuitQuestion", m.QC, "Quit the innings?");
			m.musicON = Art<Sprite>("music on");
			m.musicOff = Art<Sprite>("music off");
			m.sfxON = Art<Sprite>("sfx on");
			m.sfxOff = Art<Sprite>("sfx off");
			// Both toggles start with the "on" sprite.
			m.musicToggle = Picture("MusicToggle", panel, m.musicON);
			m.sfxToggle = Picture("SfxToggle", panel, m.sfxON);
			m.ppanel = Ui("PracticePause", canvas, null, false);
			m.crowd = Art<AudioClip>("crowd");
			m.bgmusic = Art<AudioClip>("game theme");

			// config panel
			m.Configpanel = Ui("Configpanel", canvas);
			// The IFManager sits on the config panel it controls, and its configpanel field points
			// back at that same object.
			IFManager config = m.Configpanel.AddComponent<IFManager>();
			config.configpanel = m.Configpanel;
			config.Hookpowervalue = Ui("HookPower", m.Configpanel).AddComponent<Slider>();
			config.Loftpowervalue = Ui("LoftPower", m.Configpanel).AddComponent<Slider>();
			config.Maxforcevalue = Ui("MaxForce", m.Configpanel).AddComponent<Slider>();
			config.Minforcevalue = Ui("MinForce", m.Configpanel).AddComponent<Slider>();
			config.Hookpowervaluetxt = Label("HookPowerText", m.Configpanel);
			config.Loftpowervaluetxt = Label("LoftPowerText", m.Configpanel);
			config.Maxforcevaluetxt = Label("MaxForceText", m.Configpanel);
			config.Minforcevaluetxt = Label("MinForceText", m.Configpanel);

			// batting controls
			m.GPUI = Ui("GameplayUI", canvas);
			// The batsman carries four child colliders: Bat, BatEdge tagged "BatR", Pad and Body.
			// None is a trigger, so Session.Hit sends OnCollisionEnter to the part whose tag it is
			// given.
			Batsman bat = Body("Batsman", "Batsman", new Vector3(19.78f, 1.9f, 2f)).AddComponent<Batsman>();
			bat.gameObject.AddComponent<Animator>();
			Body("Bat", "Bat", new Vector3(19.2f, 2.4f, 2f), bat.gameObject);
			Body("BatEdge", "BatR", new Vector3(19.2f, 2.4f, 2.2f), bat.gameObject);
			Body("Pad", "BatsPad", new Vector3(19.6f, 2.1f, 2f), bat.gameObject);
			Body("Body", "BatsBody", new Vector3(19.7f, 3f, 2f), bat.gameObject);
			bat.actormeshrenderer = Mesh(bat.gameObject);
			bat.actormeshrenderer[0].AddComponent<SkinnedMeshRenderer>();
			bat.GameInputUI = m.GPUI;
			bat.inputuipanel = Ui("ShotButtons", m.GPUI);
			bat.Swipeuipanel = Ui("SwipePanel", m.GPUI);
			bat.supermode = Ui("SuperMode", m.GPUI);
			bat.Def = Picture("DefenceStance", bat.inputuipanel);
			bat.Str = Picture("HookStance", bat.inputuipanel);
			bat.Lft = Picture("LoftStance", bat.inputuipanel);
			// Each of the three stance buttons gets its own Animator.
			foreach (GameObject b in new[] { bat.Def, bat.Str, bat.Lft }) b.AddComponent<Animator>();
			bat.SDef = Picture("SwipeDefence", bat.Swipeuipanel);
			bat.SStr = Picture("SwipeHook", bat.Swipeuipanel);
			bat.SLft = Picture("SwipeLoft", bat.Swipeuipanel);
			bat.swipeui = Ui("SwipeToggle", m.GPUI).AddComponent<Toggle>();
			bat.swipeuipracticebtn = Ui("PracticeSwipe", m.GPUI);
			bat.swipeuipractice = Ui("PracticeSwipeToggle", bat.swipeuipracticebtn).AddComponent<Toggle>();
			// Both toggles run the same swipetoggle delegate, which is bound to this batsman.
			// Session.Set calls it after changing isOn.
			OnChange[bat.swipeui.gameObject] = bat.swipetoggle;
			OnChange[bat.swipeuipractice.gameObject] = bat.swipetoggle;
			bat.leftbtn = Picture("MoveLeft", m.GPUI);
			bat.rightbtn = Picture("MoveRight", m.GPUI);
			bat.meter = Ui("PowerMeter", m.GPUI);
			// Only the ball marker gets a Meter; the bat marker is an empty tagged object.
			Ui("MBall", bat.meter, "MBall").AddComponent<Meter>();
			Ui("MBat", bat.meter, "MBat");

			// players
			GameObject bowlerman = Obj("Bowler", null, "Bowler");
			// The bowler is built with Obj, not Body, so it has no collider.
			bowlerman.transform.position = new Vector3(-8.75f, 1.9f, -0.72f);
			bowlerman.AddComponent<Animator>();
			bowler bw = bowlerman.AddComponent<bowler>();
			bw.actormeshrenderer = Mesh(bowlerman);
			bw.actormeshrenderer[0].AddComponent<SkinnedMeshRenderer>();
			// The runner's collider is a trigger.
			GameObject runnerman = Body("Runner", "Runner", new Vector3(-0.34f, 1.9f, -1.9f), null, true);
			runnerman.AddComponent<Animator>();
			Runner rn = runnerman.AddComponent<Runner>();
			rn.actormeshrenderer = Mesh(runnerman);
			rn.actormeshrenderer[0].AddComponent<SkinnedMeshRenderer>();
			GameObject umpire = Obj("Umpire", null, "Umpire");
			// One Animator, on the umpire, is shared. Both untagged side triggers, Jright at z 6
			// and JLeft at z -6, point their Umpire.Ump at it.
			Animator ump = umpire.AddComponent<Animator>();
			foreach (string side in new[] { "Jright", "JLeft" })
				Body(side, null, new Vector3(0, 2, side == "Jright" ? 6 : -6), null, true).AddComponent<Umpire>().Ump = ump;

			// ground
			GameObject pitch = Obj("Pitch", null, "Pitch");
			pitch.transform.position = new Vector3(6, 1.9f, 2);
			pitch.AddComponent<MeshCollider>();
			pitch.AddComponent<PitchManager>();
			// These are the live stumps, behind the batsman at x 21.
			Stumps(new Vector3(21f, 1.9f, 2.2f));
			m.crowdmesh = Obj("Crowd");
			m.Day = Obj("DaySky");
			m.Night = Obj("NightSky");
			m.Lights = Anim(Obj("StadiumLights"), "StadiumLightIdle");
			m.practiceAsset = Obj("PracticeNets");
			// Because the fence is a child of the practice nets, it is active in the hierarchy
			// only while the nets object is.
			Body("PracticeFence", "practicefence", new Vector3(-20, 2, 2), m.practiceAsset);
			Obj("BoardEnd", null, "BarE");
			Body("FielderBody", "FielderBody", new Vector3(-30, 2, 20));
			Body("Fence", "Fence", new Vector3(-70, 2, 0));
			// These ground colliders are solid and are found by tag, "4B", "4", "6", "1", "2" and
			// "fielderanim", for Session.Hit.
			Body("BoundaryBounce", "4B", new Vector3(-65, 1.9f, 0));
			Body("Four", "4", new Vector3(-68, 1.9f, 10));
			Body("Six", "6", new Vector3(-80, 8, 0));
			Body("OneRun", "1", new Vector3(-10, 1.9f, 15));
			Body("TwoRuns", "2", new Vector3(-35, 1.9f, 15));
			Body("FieldedBall", "fielderanim", new Vector3(-40, 1.9f, -15));

			// fielders: a trigger each, with the figure that plays its catch or dive
			m.fieldergrp = Obj("Fielders");
			m.fieldergrpL = Obj("FieldersLeft");
			// Both groups get the same four untagged triggers at x -25, making eight Fielder
			// components in all. Each tuple gives the runs and the z position. For example,
			// ("Trigger_left", 1, 20f) sets runtobegiven to 1 at z 20 and names its figure
			// "leftFielder".
			foreach (GameObject group in new[] { m.fieldergrp, m.fieldergrpL })
				foreach (var (name, runs, z) in new[] { ("Trigger_Top", 0, 0f), ("Trigger_left", 1, 20f), ("Trigger_Right", 2, -20f), ("Trigger_Bottom", 1, 30f) })
				{
					Fielder f = Body(name, null, new Vector3(-25, 2, z), group, true).AddComponent<Fielder>();
					f.runtobegiven = runs;
					GameObject figure = Obj(name.Substring("Trigger_".Length) + "Fielder", f.gameObject, "Fielderanim");
					figure.AddComponent<SkinnedMeshRenderer>();
					figure.AddComponent<FielderDress>();
					f.FD = figure.AddComponent<Animator>();
				}

			// cameras
			GameObject maincam = Obj("MainCamera", null, "maincam");
			maincam.AddComponent<Camera>();
			maincam.AddComponent<Animator>();
			maincam.AddComponent<camManager>();
			m.Cameo = Obj("EstablishingCamera");
			m.Cameo.AddComponent<Camera>();
			m.Cameo.AddComponent<Animator>();
			// Element 0 is the main camera, which already has its Camera, so only the side and top
			// cameras get one added here.
			m.camroll = new[] { maincam, Obj("SideCamera"), Obj("TopCamera") };
			m.camroll[1].AddComponent<Camera>();
			m.camroll[2].AddComponent<Camera>();
			var views = new List<cameraview>();
			// Two "camtrigs" triggers sit at z 25 and z -25. Each owns a child camera that starts
			// disabled.
			foreach (var (name, z) in new[] { ("CameraTriggerLeft", 25f), ("CameraTriggerRight", -25f) })
			{
				cameraview view = Body(name, "camtrigs", new Vector3(-15, 2, z), null, true).AddComponent<cameraview>();
				view.cm = Obj(name + "Camera", view.gameObject).AddComponent<Camera>();
				view.cm.enabled = false;
				views.Add(view);
			}
			// a trigger turns the other trigger cameras off; the main camera stays on beneath them
			foreach (cameraview view in views) view.cams = views.Where(v => v != view).Select(v => v.cm).ToArray();
			// The gate is untagged, and the Manager keeps only its BoxCollider.
			m.trig = Body("BallGate", null, new Vector3(15, 2, 2), null, true).GetComponent<BoxCollider>();
			// Fill runs after all the wiring above and fills only the public fields still null.
			// Moving it earlier would build placeholders that these assignments then replace.
			Fill(m);
			Fill(bat);

			// prefabs the scripts load by name
			GameObject real = Ball("RealBall", "RBall", 0);
			real.AddComponent<RealBall>();
			Resources.Register("RealBall", real);
			Resources.Register("GhostBall", Ball("GhostBall", "GBall", 3));
			Resources.Register("dBall", Ball("dBall", "DBall", 2));
			Resources.Register("propad", Obj("propad", null, "propad"));
			// The ball-spot template is a trigger at the origin with a SpriteRenderer and a
			// ballspot component.
			GameObject spot = Body("BallSpot", "Ballspot", Vector3.zero, null, true);
			spot.AddComponent<SpriteRenderer>();
			spot.AddComponent<ballspot>();
			Resources.Register("BallSpot", spot);
			// A second full stumps object, with the same tag, Animator and wickets component as
			// the pitch stumps, is built at the origin and registered as the "Wickets" template.
			Resources.Register("Wickets", Stumps(Vector3.zero));
		}
	}
}
