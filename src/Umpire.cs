/*
 * Plays the umpire's Uright or Uleft animation when the ball enters the trigger object named
 * Jright or JLeft.
 */
using UnityEngine;

public class Umpire : MonoBehaviour
{
	public Animator Ump;

	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "RBall") {
			if (this.gameObject.name == "Jright") {
				Ump.Play ("Uright", 0);
			} else if (this.gameObject.name == "JLeft") {
				Ump.Play ("Uleft", 0);
			}
		}
	}
}
