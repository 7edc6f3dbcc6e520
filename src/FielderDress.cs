/*
 * Loads a Resources texture named "Bat_tex_" plus bowlingteamno + 1 (team 0 gives "Bat_tex_1")
 * onto a skinned mesh, or onto a plain mesh when x is set.
 */
using UnityEngine;

public class FielderDress : MonoBehaviour {
	public static int fieldtexno;
	public bool x;
	// Use this for initialization
	void Start () {
			if (!x) {
				GetComponent<SkinnedMeshRenderer> ().material.mainTexture = Resources.Load("Bat_tex_" + (Manager.bowlingteamno+1).ToString()) as Texture2D;	
			} else {
				GetComponent<MeshRenderer> ().material.mainTexture = Resources.Load ("Bat_tex_" + (Manager.bowlingteamno + 1).ToString ()) as Texture2D;	
			}
	}
}
