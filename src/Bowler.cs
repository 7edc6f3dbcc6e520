/*
 * Skins the bowler in the bowling team's texture and, while the shared static run flag is set,
 * walks it toward a crease point set by the batsman's hand.
 */
using UnityEngine;

public class bowler : MonoBehaviour
{
	public static bool run = false;
	Vector3 targetpos;
	public GameObject[] actormeshrenderer;
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < actormeshrenderer.Length; i++) {
			// Resource names are 1-based: bowlingteamno 2 loads Bat_tex_3.
			actormeshrenderer [i].GetComponent<SkinnedMeshRenderer> ().material.mainTexture = Resources.Load ("Bat_tex_" + (Manager.bowlingteamno + 1).ToString ()) as Texture2D;
		}
		if (Manager.righthandbatsman) {
			targetpos = new Vector3 (-3f, 1.9f, -1f);
		} else if (!Manager.righthandbatsman) {
			targetpos = new Vector3 (-3f, 1.9f, -3f);
		}

		run = false;
	}

	void Update ()
	{
		// Recomputed every frame, so a change of batsman hand redirects a run already under way.
		if (Manager.righthandbatsman) {
			targetpos = new Vector3 (-3f, 1.9f, -1f);
		} else if (!Manager.righthandbatsman) {
			targetpos = new Vector3 (-3f, 1.9f, -3f);
		}
		if (run == true) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, targetpos, 2.8f * Time.deltaTime);
		}

	}
}
