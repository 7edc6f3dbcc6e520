/*
 * Gives every runner mesh the batting team's texture at start, then plays a runner animation when
 * a ball-tagged collider enters its trigger.
 */
using UnityEngine;

public class Runner : MonoBehaviour {

	private int RunnerTexno;

	public GameObject[] actormeshrenderer;


	void Start () {
		for (int i = 0; i < actormeshrenderer.Length; ++i)
			actormeshrenderer[i].GetComponent<SkinnedMeshRenderer> ().material.mainTexture = Resources.Load ("Bat_tex_" + (Manager.battingteamno + 1)) as Texture2D;
	}


	void OnTriggerEnter (Collider other) {

		if (other.gameObject.tag == "RBall") {
			
			// A ball above 3 local units plays "RJ", else "RLU".
			if (other.gameObject.transform.localPosition.y > 3f)
				this.GetComponent<Animator> ().Play ("RJ", 0);
			else 
				this.GetComponent<Animator> ().Play ("RLU", 0);
			
		}
	}

}
