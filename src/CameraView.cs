/*
 * When the ball enters this trigger after a hit, shows camera cm and disables the others, then two
 * seconds later turns cm and all of them off.
 */
using UnityEngine;

public class cameraview : MonoBehaviour
{
	public Camera cm;
	public Camera[] cams;
	static cameraview maininstance;

	/// <summary>
	/// Found once on first use and cached.
	/// </summary>
	public static cameraview Instance{
		get {
			if (maininstance == null) {
				maininstance = FindObjectOfType<cameraview> ();
			}
			return maininstance;
		}
	}
	void OnTriggerEnter (Collider oth)
	{
		if (oth.gameObject.tag == "RBall" && RealBall.hitdone) {
			cm.enabled = true;
			for (int num = 0; num < cams.Length; num++) {
				cams [num].enabled = false;
			}
			Invoke ("camoff", 2.0f);
		}
	}



	public void camoff ()
	{
		cm.enabled = false;
		for (int num = 0; num < cams.Length; num++) {
			cams [num].enabled = false;
		}
	}
}
