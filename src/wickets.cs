using UnityEngine;

/// <summary>
/// The stumps. A dismissal is applied through CatchOUT; notOut undoes the last one after a watched
/// video, and Skip lets it stand.
/// </summary>
public class wickets : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives the stumps object. True from a dismissal until fresh stumps stand;
	/// DoBowling bowls nothing while it is set.
	/// </summary>
	public static bool wicdwn;

	// The last dismissal, kept for notOut. Static, because checkwic may have replaced the stumps
	// before the video ends.
	static Manager.CurrentBatsMan outBatsman, incomingBatsman;
	static Manager.BowlerPlayer outBowler;
	static string outStatus;
	static int outRuns, outBalls;

	static wickets maininstance;

	/// <summary>
	/// The stumps that started last, so stumps taken down still answer until fresh ones stand; an
	/// inactive one is replaced by the live stumps once checkwic has built them.
	/// </summary>
	public static wickets Instance {
		get {
			if (maininstance == null || !maininstance.gameObject.activeInHierarchy) {
				wickets live = FindObjectOfType<wickets> ();
				if (live != null) {
					maininstance = live;
				}
			}
			return maininstance;
		}
	}

	void Start ()
	{
		// Fresh stumps stand, so the next ball may be bowled.
		wicdwn = false;
		maininstance = this;
	}

	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "RBall" && !wicdwn) {
			GetComponent<Animator> ().Play ("fall", 0);
			CatchOUT ("BOWLED", 0);
			other.gameObject.GetComponent<RealBall> ().death ("W", true);
			// Deactivated, not destroyed: checkwic builds fresh stumps once w1 is inactive.
			Invoke ("takedown", 1f);
		}
	}

	void takedown ()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Applies a dismissal at once: the out panel, the wicket counts, the next batsman in, and the
	/// scoreboard.
	/// </summary>
	public void CatchOUT (string outstyle, int n)
	{
		outBatsman = Manager.Striker;
		outStatus = outBatsman.status;
		outRuns = Manager.batsmanscore;
		outBalls = Manager.aBalls;
		outBowler = Manager.currentBowler;
		Manager.Instance.playerlostviewing (outBatsman.player_name, outBatsman.runs.ToString (), outBatsman.attemptballs.ToString (), outstyle);
		Manager.wicketsOutNumber++;
		Manager.currentBowler.wictaken++;
		Manager.currentStriker (Manager.Striker);
		incomingBatsman = Manager.Striker != outBatsman ? Manager.Striker : null;
		Manager.lastballis = "wic";
		wicdwn = true;
		Manager.Instance.panelupdates ();
	}

	/// <summary>
	/// Undoes the last dismissal: the out batsman is striker again and the counts step back.
	/// </summary>
	public void notOut ()
	{
		if (incomingBatsman != null) {
			incomingBatsman.status = "-";
		}
		outBatsman.status = outStatus;
		Manager.Striker = outBatsman;
		Manager.batsmanscore = outRuns;
		Manager.aBalls = outBalls;
		Manager.sName = outBatsman.player_name;
		Manager.playerPosition--;
		Manager.wicketsOutNumber--;
		Manager.wicketsleft = 10 - Manager.wicketsOutNumber;
		outBowler.wictaken--;
		Manager.lastballis = "nowic";
		// The stumps stand again, whether or not they were already taken down.
		gameObject.SetActive (true);
		CancelInvoke ("takedown");
		wicdwn = false;
		Manager.Instance.reverse ();
		Manager.Instance.panelupdates ();
	}

	/// <summary>
	/// The dismissal stands; only the out panel closes.
	/// </summary>
	public void Skip ()
	{
		Manager.Instance.reverse ();
	}
}
