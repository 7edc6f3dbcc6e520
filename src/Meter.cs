using UnityEngine;
using UnityEngine.UI;

public class Meter : MonoBehaviour {
	/// <summary>
	/// Captured once in Start so other scripts can reset the meter ball to where it began.
	/// </summary>
	public static Vector3 initposofMball;
	public static int speed;
	public static GameObject Mball;
	public static GameObject MBat;
	void Start()
	{
		initposofMball = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
	}
	void Update () 
	{
		// Guards the lookups below, because FindGameObjectWithTag returns null once the red ball
		// is gone.
		if(GameObject.FindGameObjectWithTag("RBall")!=null)
		{
			// The meter only moves until RealBall.hitdone turns true, so it stops at the value
			// shown when the hit lands.
			if (RealBall.hitdone==false && GameObject.FindGameObjectWithTag("RBall").activeInHierarchy) 
			{
				if (PlayerPrefs.GetString("GameMode") == "Super") 
				{
					if (Time.timeScale < 1) 
					{
						// velocity.normalized has magnitude 1 while the ball moves and 0 when it
						// is at rest, so the step per frame is 7 * speed units (e.g. speed = 2 gives
						// 14), and the meter stops when the ball stops.
						GameObject.FindGameObjectWithTag("MBall").transform.Translate (new Vector3 ((GameObject.FindGameObjectWithTag("RBall").GetComponent<Rigidbody> ().velocity.normalized.magnitude) *7*  speed, 0, 0));//move the power meter ball on hit.
					} 
					else 
					{
						GameObject.FindGameObjectWithTag("MBall").transform.Translate (new Vector3 ((GameObject.FindGameObjectWithTag("RBall").GetComponent<Rigidbody> ().velocity.normalized.magnitude)*7* speed, 0, 0));//move the power meter ball on hit.
					}
				}
				else if (PlayerPrefs.GetString ("GameMode") == "Real") 
				{
					if (Time.timeScale < 1) 
					{
						// Real mode uses a step of 8 * speed instead of 7 * speed, so the meter crosses
						// faster than in Super mode.
						GameObject.FindGameObjectWithTag("MBall").transform.Translate (new Vector3 ((GameObject.FindGameObjectWithTag("RBall").GetComponent<Rigidbody> ().velocity.normalized.magnitude) *8* speed, 0, 0));//move the power meter ball on hit.
					} 
					else 
					{
						GameObject.FindGameObjectWithTag("MBall").transform.Translate (new Vector3 ((GameObject.FindGameObjectWithTag("RBall").GetComponent<Rigidbody> ().velocity.normalized.magnitude)*8* speed, 0, 0));//move the power meter ball on hit.
					}
				}
			}
		}

		if(transform.position.x>100)
		{
			if (transform.position.x < 130) 
			{
			}
		}
	}
}
