/*
 * Turns a fielder's trigger volumes into ball outcomes when an object tagged "RBall" enters them.
 * The trigger's object name picks the animation. "Trigger_Top" counts as a catch out when
 * RealBall.lasthit is "Bat". Other triggers add runtobegiven to the team, batsman, striker and
 * over totals when the ball was hit. Every ending path calls balldeath, which clears the
 * "ballthrown" flag, marks milestones, removes the ball, adds commentary, schedules checkballno
 * and has Manager reset the field. State is shared through static Manager and RealBall fields and
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fielder : MonoBehaviour {

	public Animator FD;
	GameObject ball,Scorefx;
	Text ovrtext;
	/// <summary>
	/// Runs credited when the ball reaches this trigger. A value of 1 or 3 also swaps the batsmen.
	/// </summary>
	public  int runtobegiven;

	GameObject MCam;
	/// <summary>
	/// When true, checkballno waits 4 seconds instead of 0. balldeath clears it each time.
	/// </summary>
	bool doneout;
	// Use this for initialization
	void Start () {
		// Tag lookups happen once here, so the "ScAn" and "T2" objects must already exist at
		// Start.
		Scorefx = GameObject.FindGameObjectWithTag ("ScAn");
		ovrtext = GameObject.FindGameObjectWithTag ("T2").GetComponent<Text> ();
	}

	public void clap()
	{
		FD.Play ("FieldClap", 0);
	}

	void OnTriggerEnter(Collider other)
	{

if (other.gameObject.tag == "RBall") {
			// Restores normal game speed as soon as the ball reaches a fielder.
			Time.timeScale = 1;
			ball = other.gameObject;
			if (gameObject.name == "Trigger_Top") {
				FD.Play ("OHCatch", 0);
				// On the top trigger a catch needs a bat hit. Otherwise the ball ends only when
				// runtobegiven is 0. With any other value nothing further happens here.
				if (RealBall.lasthit == "Bat") {

if(PlayerPrefs.GetString("gametype")=="Qplay"){
	SoundManager.PlaySFX("crowdH");

}
					// The out is recorded before the wicket check and the panel refresh.
					wickets.Instance.CatchOUT ("CATCH", 70);
					Manager.Instance.FielderCheckwic ();
					Manager.Instance.panelupdates ();

				
					clap ();
					if (PlayerPrefs.GetInt ("LanguageId") == 0) {
						if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore")) {
							// Random.Range with ints excludes its upper bound. Range(1, 2) always
							// gives 1, and Range(1, 4) gives 1 to 3.
							SoundManager.PlaySFX ("catchE (" + Random.Range (1, 2) + ")");
						}
					} else if (PlayerPrefs.GetInt ("LanguageId") == 1) {
						if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore")) {
							SoundManager.PlaySFX ("catchH (" + Random.Range (1, 4) + ")");
						}
					}
					 
					// Passing 3 matches none of balldeath's 0/1/2 cases, so a catch adds no run
					// commentary or over text.
					balldeath (3);

				}else if (runtobegiven == 0) {
					 
					SoundManager.StopSFX ();
					balldeath (runtobegiven);
				}
			} else {
				if (gameObject.name == "Trigger_left") {
					FD.Play ("DiveLeft", 0);
				} else if (gameObject.name == "Trigger_Right") {
					FD.Play ("DiveRight", 0);
				} else if (gameObject.name == "Trigger_Bottom") {
					// Balls faster than 5 units per second get the first catch animation, slower
					// ones the second.
					if (ball.GetComponent<Rigidbody> ().velocity.magnitude > 5) {
						FD.Play ("BHCatch0", 0);
					} else {
						FD.Play ("BHCatch1", 0);
					}
				}
			
// Only balls already hit score runs. Any other ball ends with 0.
if (RealBall.hitdone) {
					// Both branches apply the same scoring. Speed only chose the animation above.
					if (ball.GetComponent<Rigidbody> ().velocity.magnitude > 5) {
						// The striker's runs are copied from Manager.batsmanscore after the
						// increment, so the two stay equal.
						Manager.totalscore += runtobegiven;
						Manager.batsmanscore += runtobegiven;
					Manager.Striker.runs=	Manager.batsmanscore;
						Manager.currentoverruns += runtobegiven;
					
						if (runtobegiven != 0) {
							if (runtobegiven == 2) {
							
							// The score effect plays only while the total is still below the
							// chasing target.
							if (Manager.totalscore < PlayerPrefs.GetInt ("ChasingScore")) {
								Scorefx.GetComponent<Animator> ().Play ("sfx2", 0);
							}
							balldeath (runtobegiven);
						} else if (runtobegiven == 1) {

							if (Manager.totalscore < PlayerPrefs.GetInt ("ChasingScore")) {
								Scorefx.GetComponent<Animator> ().Play ("sfx1", 0);
							}
							balldeath (runtobegiven);
						} else {
							balldeath (runtobegiven);
						}

						} else if (runtobegiven == 0) {
							SoundManager.StopSFX ();
							balldeath (runtobegiven);
						}
						

						Manager.Instance.panelupdates ();

						// Odd runs change strike after the panel refresh. For example,
						// runtobegiven 3 calls balldeath(3) and then swaps.
						if (runtobegiven == 3 || runtobegiven == 1) {
							swapbatsmen ();
						}

					} else {
						Manager.totalscore += runtobegiven;
						Manager.batsmanscore += runtobegiven;
					Manager.Striker.runs=	Manager.batsmanscore;
						Manager.currentoverruns += runtobegiven;
						if (runtobegiven != 0) {
							if (runtobegiven == 2) {
							if (Manager.totalscore < PlayerPrefs.GetInt ("ChasingScore")) {
								Scorefx.GetComponent<Animator> ().Play ("sfx2", 0);
							}
							balldeath (runtobegiven);
						} else if (runtobegiven == 1) {
							if (Manager.totalscore < PlayerPrefs.GetInt ("ChasingScore")) {
								Scorefx.GetComponent<Animator> ().Play ("sfx1", 0);
							}
							balldeath (runtobegiven);
						} else {
							balldeath (runtobegiven);
						}

						} else if (runtobegiven == 0) {
							SoundManager.StopSFX ();
							balldeath (runtobegiven);
						}

						Manager.Instance.panelupdates ();

						if (runtobegiven == 3 || runtobegiven == 1) {
							swapbatsmen ();
						}



					}
				}else {
						SoundManager.StopSFX ();
						balldeath (0);
					}
			}
			
		}
	}
	/// <summary>
	/// Positions for batsmen and bowler are reset before Swap runs.
	/// </summary>
	public void swapbatsmen()
	{
		Manager.Instance.setpositions ();
		Manager.Instance.setposbowler ();
		Manager.Instance.Swap ();
	}
	/// <summary>
	/// After the sixth ball, takes the bowler at bowlerPosition from bowList. It starts the next
	/// delivery only if the game is neither finished nor paused.
	/// </summary>
	public void checkballno()
	{   
		if (RealBall.thisballcount == 6) {

			Manager.bName =Manager. bowList [Manager.bowlerPosition].player_name;

			Manager.currentBowler = Manager.bowList [Manager.bowlerPosition];
			if (!Manager.GameDone && !Manager.PauseDone) {

				Manager.Instance.bfrbowl ();
			}
		}




	}

		


	public void balldeath(int rungiven)
	{
		Debug.Log ("ballthrown = false");

		// Clears the shared "ballthrown" flag, stored as a string, so another delivery can begin.
		PlayerPrefs.SetString ("ballthrown", "false");
		GameObject.FindGameObjectWithTag ("Batsman").GetComponent<Animator> ().Play ("pauseidle", 0);

		// fiftydone and HundredDone make each milestone fire once per striker. steps1 and steps2
		// grow by 100 each time, so the first fifty passes 100 to the achievement.
		if (Manager.batsmanscore>=50  && !Manager.Striker.fiftydone) {

			Manager.Striker.fiftydone = true;
			GameObject.FindGameObjectWithTag ("Batsman").GetComponent<Animator> ().Play ("fifty", 0);
			SoundManager.PlaySFX("HalfCentury E");
			Manager.steps1+=100;
			Manager.Instance.Incrementalachievement ("YOUR_FIFTY_ACHIEVEMENT_ID", Manager.steps1);
		}

		if (Manager.batsmanscore>=100  && !Manager.Striker.HundredDone) {
			
			Manager.Striker.HundredDone = true;
			GameObject.FindGameObjectWithTag ("Batsman").GetComponent<Animator> ().Play ("fifty", 0);
			Manager.steps2 += 100;
			Manager.Instance.Incrementalachievement ("YOUR_HUNDRED_ACHIEVEMENT_ID", Manager.steps2);
		}
		// Only a live ball is destroyed and rescored. If it is already gone, only the resets after
		// this block run.
		if (GameObject.FindGameObjectWithTag ("RBall") != null && GameObject.FindGameObjectWithTag ("RBall").activeInHierarchy == true) {
			Destroy (GameObject.FindGameObjectWithTag ("RBall"));
			MCam = GameObject.FindGameObjectWithTag ("maincam");
			if (MCam.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Arialshot")) {
				MCam.GetComponent<Animator> ().Play ("Arialshottrans");
			}
			if (doneout) {
				// Scheduled with Invoke rather than called directly.
				Invoke ("checkballno", 4f);
				doneout = false;
			} else {
				Invoke ("checkballno", 0f);
				doneout = false;
			}
			GameObject.FindGameObjectWithTag ("MBall").GetComponent<RectTransform> ().localPosition = Meter.initposofMball; 
			Manager.ballin = false;



			// Commentary and over text are added only below the chasing target. A rungiven of 3 or
			// any other value adds nothing.
			if (Manager.totalscore<PlayerPrefs.GetInt("ChasingScore")) {
				if (rungiven == 2) {
					if (PlayerPrefs.GetInt ("LanguageId") == 0) {
						SoundManager.PlaySFX ("2E");
					} else if (PlayerPrefs.GetInt ("LanguageId") == 1) {
						SoundManager.PlaySFX ("2H");	
					}
					// Adds two spaces and the runs, so "1" becomes "1  2".
					ovrtext.text = ovrtext.text + "  " + rungiven;
				} else if (rungiven == 1) {
					if (PlayerPrefs.GetInt ("LanguageId") == 0) {
						SoundManager.PlaySFX ("1E");
					} else if (PlayerPrefs.GetInt ("LanguageId") == 1) {
						SoundManager.PlaySFX ("1H");	
					}
					ovrtext.text = ovrtext.text + "  " + rungiven;
				} else if (rungiven == 0) {
					if (PlayerPrefs.GetInt ("LanguageId") == 0) {
						SoundManager.PlaySFX ("norunE (" + Random.Range (1, 2) + ")");
					} else if (PlayerPrefs.GetInt ("LanguageId") == 1) {
						SoundManager.PlaySFX ("norunH (0)");	
					}
					ovrtext.text = ovrtext.text + "  " + rungiven;
				}
			}


			RealBall.hitdone = false;
		}

		Manager.Instance.setpositions ();
		Manager.Instance.setposbowler ();
		Manager.Instance.GOcheck ();

		Manager.Instance.fielderset ();
		// Plays the celebration animation once totalscore2 passes the chasing target.
		if (Manager.totalscore2 > PlayerPrefs.GetInt ("ChasingScore")) {
			
			GameObject.FindGameObjectWithTag ("Batsman").GetComponent<Animator> ().Play ("fifty", 0);
		}

	}
}
