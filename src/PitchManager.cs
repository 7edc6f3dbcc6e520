using UnityEngine;

public class PitchManager : MonoBehaviour {
	private GameObject ballspotprefab;
	void OnCollisionEnter(Collision other)   // when the green ball touch ground instantiate ballspot to that touch points
	{
		if (other.gameObject.tag == "GBall") 
		{
			ballspotprefab = Resources.Load ("BallSpot") as GameObject;
			ContactPoint contact = other.contacts [0];//take the first colision point of the ball
			// Only one spot may exist, so only the first ground touch counts and sets the pitch
			// bounce.
			if (GameObject.FindGameObjectWithTag ("Ballspot") == null) {// check if no ball spot exists
				Instantiate(ballspotprefab,new Vector3 (contact.point.x, 1.95f, contact.point.z), Quaternion.Euler (90, -90, 0));//then instantiate one on the touch point
				// This changes the pitch collider's physics material, so the higher bounce and
				// lower friction affect every later contact.
				GameObject.FindGameObjectWithTag ("Pitch").GetComponent<MeshCollider> ().material.bounciness = 0.8f;// and increase bounce.
				GameObject.FindGameObjectWithTag ("Pitch").GetComponent<MeshCollider> ().material.dynamicFriction = 0.2f;
			}
		}
		if (other.gameObject.tag == "RBall") // same thing but for Red Ball in case of hardball
		{
			// Drag and mass change only after a bat hit, which alters how far the struck ball
			// travels.
			if (RealBall.lasthit == "Bat") {
				GameObject.FindGameObjectWithTag ("RBall").GetComponent<Rigidbody> ().drag = 0.2f;
				GameObject.FindGameObjectWithTag ("RBall").GetComponent<Rigidbody> ().mass = 2.2f;
			}
		}
	}
}
