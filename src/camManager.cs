/*
 * Every frame, turns this object to face the ball found by tag and plays the camZoom animation
 * while both are active.
 */
using UnityEngine;

public class camManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	void Update ()
	{
		GameObject ball = GameObject.FindGameObjectWithTag ("RBall");
		if (ball != null && ball.activeInHierarchy) {
			this.gameObject.transform.LookAt (ball.transform.position);
			if (this.gameObject.activeInHierarchy) {
				GetComponent<Animator> ().Play ("camZoom", 0);
			}
		}
	}
}
