/*
 * Acts once when the ball enters this pitch-spot trigger: turns the ball slightly by bowler hand,
 * sets its bounce and friction from the game mode, may slow time for a tutorial, then hides the
 * marker and destroys it shortly after.
 */
using UnityEngine;

public class ballspot : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "RBall") {
			// Right-arm styles turn the ball 0, 1 or 2 degrees about the world x-axis one way and
			// left-arm styles the other way; any other style leaves it unturned.
			if (Manager.currentBowler.bowling_style == "RMF" || Manager.currentBowler.bowling_style == "RM" || Manager.currentBowler.bowling_style == "RMS" || Manager.currentBowler.bowling_style == "RFM" || Manager.currentBowler.bowling_style == "RF" || Manager.currentBowler.bowling_style == "RS") {
				other.gameObject.transform.Rotate (Vector3.left * Random.Range (0, 3), Space.World);
			} else if (Manager.currentBowler.bowling_style == "LMF" || Manager.currentBowler.bowling_style == "LM" || Manager.currentBowler.bowling_style == "LFM" || Manager.currentBowler.bowling_style == "LMS" || Manager.currentBowler.bowling_style == "LF" || Manager.currentBowler.bowling_style == "LS") {
				other.gameObject.transform.Rotate (Vector3.right * Random.Range (0, 3), Space.World);
			}
			other.gameObject.GetComponent<SphereCollider> ().material.bounciness = 0.2f;


			if (PlayerPrefs.GetString ("GameMode") == "Super") {
				// Rounding a value in [8, 10] and dividing by 10 gives bounciness 0.8, 0.9 or 1.0;
				// the 0.2 set above holds only outside Super and Real.
				GameObject.FindGameObjectWithTag ("RBall").GetComponent<SphereCollider> ().material.bounciness = Mathf.Round (Random.Range (8f, 10f)) / 10;
				GameObject.FindGameObjectWithTag ("RBall").GetComponent<SphereCollider> ().material.dynamicFriction = Random.Range (0.1f, 0.2f);
			} else if (PlayerPrefs.GetString ("GameMode") == "Real") {
				GameObject.FindGameObjectWithTag ("RBall").GetComponent<SphereCollider> ().material.bounciness = 0.8f;
				GameObject.FindGameObjectWithTag ("RBall").GetComponent<SphereCollider> ().material.dynamicFriction = 0.2f;
			}
			// During the first five balls of a Super game with gameplayvisited at 1, time drops to
			// a tenth of normal speed before tut is called.
			if (Manager.ballsstart < 5 && PlayerPrefs.GetString ("GameMode") == "Super" && PlayerPrefs.GetInt ("gameplayvisited") == 1) {
				Time.timeScale = 0.1f;
				Manager.Instance.tut ();
			}

			if (RealBall.thisballcount == 6) {
				slow ();
			}
			// The sprite hides at once and the object is destroyed 0.4 s later, or sooner once
			// Manager.PauseDone is set.
			GetComponent<SpriteRenderer> ().enabled = false;
			if (GameObject.FindGameObjectWithTag ("propad") != null) {
				Destroy (GameObject.FindGameObjectWithTag ("propad").gameObject);
			}
			Invoke ("Killthis", 0.4f);
		}

	}

	public void slow(){
	}
	void Update()
	{
		if (Manager.PauseDone) {
			Destroy (this.gameObject);
		}
	}
	void Killthis()
	{
		Destroy (this.gameObject);
	}
}
