/*
 * Runs the intro and loading screens. Awake shows a random hint in the saved language, using that
 * language's font, size and alignment. Start then waits two seconds and moves on to the next scene
 * by name. Escape opens the QC quit panel, whose buttons call gamequityes and gamequitno.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class SplashScreen : MonoBehaviour {

	public Image[] splashImage;
	public Text SoHint;

	public string[] stat;
	public string[] stat2;

	public GameObject RotatingObject;
	[Header ("Audio")]
	public AudioClip bgmusic;

	public GameObject QC;

	[Header ("English")]
	Font Englishfont;
	public int EFontsize;
	public TextAnchor ET;



	[Header ("Hindi")]
	Font hindifont;
	public int HFontsize;
	public TextAnchor HT;


	IEnumerator Start () {


		Englishfont = Resources.Load ("English") as Font;
		hindifont = Resources.Load ("Hindi") as Font;

		// A missing key reads as 0, and any nonzero value is stored back as 1.
		if (PlayerPrefs.GetInt ("LanguageId") == 0) {
			PlayerPrefs.SetInt ("LanguageId", 0);

		} else {
			PlayerPrefs.SetInt ("LanguageId", 1);
		}
		RotatingObject.SetActive (false);
		if (SceneManager.GetActiveScene ().buildIndex == 1) {
			SoundManager.Play (bgmusic, true, null);
			SoundManager.SetVolumeMusic (0.2f);
			SoundManager.GetVolumeMusic ();

		}


		if (Application.dataPath.Contains (".obb")) {
			if (SceneManager.GetActiveScene ().buildIndex == 1) {
			}
		}

		// Intro goes to MainMenu, while LoadingScene hides QC and loads Gamescene asynchronously.
		yield return new WaitForSeconds (2f);
		if (SceneManager.GetActiveScene ().name == "Intro") {
			SceneManager.LoadScene ("MainMenu");
		} else if (SceneManager.GetActiveScene ().name == "LoadingScene") {
			QC.SetActive (false);
			SceneManager.LoadSceneAsync ("Gamescene");
		}
	}




	static void HandleNotificationOpened(OSNotificationOpenedResult result) {

	}

	void Awake () {
		// FindGameObjectWithTag only finds active objects, so QC must start active in the scene
		// before it is hidden here.
		GameObject.FindGameObjectWithTag("QC").SetActive(false);
		if (SceneManager.GetActiveScene ().buildIndex == 3)
			SoHint.enabled = true;
		if (Englishfont == null)
			Englishfont = Resources.Load ("English") as Font;
		if (hindifont == null)
			hindifont = Resources.Load ("Hindi") as Font;
		if (PlayerPrefs.GetInt ("LanguageId") == 0) {
			SoHint.text = stat [Random.Range (0, stat.Length)];
			SoHint.font = Englishfont;
			SoHint.fontSize = EFontsize;
			SoHint.alignment = ET;
		} else 	if (PlayerPrefs.GetInt ("LanguageId") == 1) {
			SoHint.text = stat2 [Random.Range (0, stat2.Length)];
			SoHint.font = hindifont;
			SoHint.fontSize = HFontsize;
			SoHint.alignment = HT;
		}
		// Start runs after Awake and deactivates RotatingObject, so this delayed call turns it
		// back on.
		Invoke ("RotatorActive", 0.1f);
	}
	void RotatorActive(){
		RotatingObject.SetActive (true);
	}
	/// <summary>
	/// In LoadingScene this returns to MainMenu instead of quitting.
	/// </summary>
	public void gamequityes() {
		if (SceneManager.GetActiveScene ().name == "LoadingScene")
			SceneManager.LoadSceneAsync ("MainMenu");
		else 
			Application.Quit();
	}

	public void gamequitno() {
		QC.SetActive (false);
	}
		
	void Update () {
		// Escape opens QC in every scene except build index 0.
		if (SceneManager.GetActiveScene ().buildIndex != 0 && Input.GetKey (KeyCode.Escape))
			QC.SetActive (true);
	}
	void FadeIn() {
		for(int i = 0; i < splashImage.Length; i++) {
			// Each image fades to full opacity over 1.5 seconds, scaled by Time.timeScale.
			splashImage[i].CrossFadeAlpha(1f, 1.5f, false);
		}
	} 

}
