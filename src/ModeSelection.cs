/*
 * Runs the mode-selection menu. The Super and Real buttons save the chosen mode in PlayerPrefs and
 * open a panel offering a rewarded video. Finishing that video loads the LoadingScene. Awake
 * starts the Heyzap SDK and fetches an ad before Start's coroutine starts the music. watchvideo
 * tries Heyzap first, then Unity Ads, and otherwise retries once after three seconds. Escape opens
 * a quit confirmation, whose buttons either load MainMenu or hide it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;

public class ModeSelection : MonoBehaviour {
	public GameObject RotatingObject;
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the rotating object is hidden and the
	/// music starts 2.5 seconds after the scene loads.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds (2.5f);
		RotatingObject.SetActive(false);
		SoundManager.Play (bgmusic, true);
		SoundManager.SetVolumeMusic (0.2f);
		SoundManager.GetVolumeMusic ();
	}
	public GameObject QC;
	[Header("Audio")]
	public AudioClip bgmusic;
	public Text adloading;
	public GameObject watchvideopanel;
	public GameObject watchvideobtn;
	private static HZIncentivizedAd.AdDisplayListener ov;
	/// <summary>
	/// Heyzap passes the ad state here, and only a complete result loads the LoadingScene.
	/// </summary>
	private HZIncentivizedAd.AdDisplayListener listener = delegate (
		string adState, string adTag) {
		if (adState.Equals ("incentivized_result_complete")) {
			SceneManager.LoadScene ("LoadingScene");
		}
		if (adState.Equals ("incentivized_result_incomplete")) {
			// The user did not watch the ad to completion.  Depending on the context, you may want to grant the user a
			// partial reward, or no reward
		}
	};
	void Awake()
	{
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.Fetch ();
		Debug.Log ("heyzap video ad is avialable:" + HZIncentivizedAd.IsAvailable ());
		QC.SetActive (false);
		RotatingObject.SetActive (false);
	}


	public void super()
	{
		watchvideopanel.SetActive (true);
		// Meter.Update reads this key, stepping the meter ball 7 times speed for "Super" and 8
		// times speed for "Real".
		PlayerPrefs.SetString("GameMode","Super");

	}
	public void Real()
	{
		watchvideopanel.SetActive (true);
		PlayerPrefs.SetString("GameMode","Real");

	}
	void RotatorActive()
	{
		RotatingObject.SetActive (true);
	}
	public void back()
	{
		
		SceneManager.LoadScene ("Intro");
	}

	public void gamequityes()
	{
		SceneManager.LoadScene ("MainMenu");
	}
	public void gamequitno()
	{
		QC.SetActive (false);
	}

	void Update () {
		// The Escape key, or the Android hardware Back button,
		// shows the quit confirmation.
		if (Input.GetKey (KeyCode.Escape)) {
			QC.SetActive (true);
		}
	}

	public void watchvideo()
	{
		if (HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.Show ();
			HZIncentivizedAd.SetDisplayListener (listener);
		} else if (Advertisement.IsReady ("rewardedVideo")) {
			// Unity Ads reports the outcome to HandleShowResult, where only Finished moves on to
			// the LoadingScene.
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} else {
			// With no ad ready, it fetches again, shows the loading text, hides the button and
			// checks again after 3 seconds.
			HZIncentivizedAd.Fetch ();
			adloading.enabled = true;
			watchvideobtn.SetActive (false);
			Invoke ("waitfortimetoload", 3f);
		}
	}
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			SceneManager.LoadScene ("LoadingScene");
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	public void watchvideopanelclose()
	{
		watchvideopanel.SetActive (false);
	}
	/// <summary>
	/// Invoke calls this by its name string, so renaming it stops the retry; if no ad is ready yet,
	/// the LoadingScene loads without one.
	/// </summary>
	public void waitfortimetoload()
	{
		if (HZIncentivizedAd.IsAvailable ()) {
			adloading.enabled = false;
			watchvideobtn.SetActive (true);
			HZIncentivizedAd.Show ();
			HZIncentivizedAd.SetDisplayListener (listener);
		} else {
			SceneManager.LoadScene ("LoadingScene");
		}
	}
}
