/*
 * Runs a tuning panel for shot forces. Awake fixes the slider ranges, writes default PlayerPrefs
 * values where a key reads zero, and copies stored values into sliders, labels and the static
 * force fields. Update shows the live slider values in the labels, but fills the game fields from
 * PlayerPrefs. A slider change therefore affects play only after save writes it, hides the panel
 * and flushes PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class IFManager : MonoBehaviour {

	public Slider Hookpowervalue;
	public Slider Loftpowervalue;
	public Slider Maxforcevalue;
	public Slider Minforcevalue;

	public Text Hookpowervaluetxt;
	public Text Loftpowervaluetxt;
	public Text Maxforcevaluetxt;
	public Text Minforcevaluetxt;
	public GameObject configpanel;
	void Awake()
	{
		// Each default below (3800, 800, 2700, 2600) lies inside its slider's range.
		Hookpowervalue.minValue = 2000;
		Hookpowervalue.maxValue = 4000;
		Loftpowervalue.minValue = 600;
		Loftpowervalue.maxValue = 1100;
		Maxforcevalue.minValue = 2650;
		Maxforcevalue.maxValue = 2750;
		Minforcevalue.minValue = 2550;
		Minforcevalue.maxValue = 2650;
		// GetFloat returns 0 for a missing key, so 0 here means nothing was stored yet.
		if (PlayerPrefs.GetFloat ("HPvalue") == 0) {
			PlayerPrefs.SetFloat ("HPvalue", 3800);
			RealBall.Hookpower = PlayerPrefs.GetFloat ("HPvalue");
		}
		if (PlayerPrefs.GetFloat ("LPvalue")==0) {
			PlayerPrefs.SetFloat ("LPvalue", 800);
			RealBall.Loftpower = PlayerPrefs.GetFloat ("LPvalue");
		}
		if (PlayerPrefs.GetFloat ("Maxvalue")==0) {
			PlayerPrefs.SetFloat ("Maxvalue", 2700);
			Manager.ForcevalueMax = PlayerPrefs.GetFloat ("Maxvalue");
		}
		if (PlayerPrefs.GetFloat ("Minvalue")==0) {
			PlayerPrefs.SetFloat ("Minvalue", 2600);
			Manager.ForcevalueMin = PlayerPrefs.GetFloat ("Minvalue");
		}


		// Assigning a slider clamps to its range. A stored hook value of 5000 shows as 4000, while
		// RealBall.Hookpower still gets 5000.
		Hookpowervalue.value = PlayerPrefs.GetFloat ("HPvalue");
		Loftpowervalue.value = PlayerPrefs.GetFloat ("LPvalue");
		Maxforcevalue.value = PlayerPrefs.GetFloat ("Maxvalue");
		Minforcevalue.value = PlayerPrefs.GetFloat ("Minvalue");

		RealBall.Hookpower = PlayerPrefs.GetFloat ("HPvalue");
		RealBall.Loftpower = PlayerPrefs.GetFloat ("LPvalue");
		Manager.ForcevalueMax = PlayerPrefs.GetFloat ("Maxvalue");
		Manager.ForcevalueMin = PlayerPrefs.GetFloat ("Minvalue");

		Hookpowervaluetxt.text = "Hook shot Force- " + PlayerPrefs.GetFloat ("HPvalue").ToString();
		Loftpowervaluetxt.text = "Loft shot Force- " + PlayerPrefs.GetFloat ("LPvalue").ToString();
		Maxforcevaluetxt.text = "Max Force value- " + PlayerPrefs.GetFloat ("Maxvalue").ToString();
		Minforcevaluetxt.text = "Min Force value- " + PlayerPrefs.GetFloat ("Minvalue").ToString();
	}
	void Update()
	{
		// Runs every frame, so a key cleared while the panel is active is restored at once.
		if (PlayerPrefs.GetFloat ("HPvalue") == 0) {
			PlayerPrefs.SetFloat ("HPvalue", 3800);
			Hookpowervalue.value = 3800;
			RealBall.Hookpower = PlayerPrefs.GetFloat ("HPvalue");
		}
		if (PlayerPrefs.GetFloat ("LPvalue")==0) {
			PlayerPrefs.SetFloat ("LPvalue", 800);
			Loftpowervalue.value = 800;
			RealBall.Loftpower = PlayerPrefs.GetFloat ("LPvalue");
		}
		if (PlayerPrefs.GetFloat ("Maxvalue")==0) {
			PlayerPrefs.SetFloat ("Maxvalue", 2700);
			Manager.ForcevalueMax = PlayerPrefs.GetFloat ("Maxvalue");
			Maxforcevalue.value = 2700;
		}
		if (PlayerPrefs.GetFloat ("Minvalue")==0) {
			PlayerPrefs.SetFloat ("Minvalue", 2600);
			Minforcevalue.value = 2600;
			Manager.ForcevalueMin = PlayerPrefs.GetFloat ("Minvalue");
		}
		// Labels follow the sliders, while the game fields below follow the stored values.
		Hookpowervaluetxt.text = "Hook shot Force- " + Hookpowervalue.value.ToString();
		Loftpowervaluetxt.text = "Loft shot Force- " + Loftpowervalue.value.ToString();
		Maxforcevaluetxt.text = "Max Force value- " + Maxforcevalue.value.ToString();
		Minforcevaluetxt.text = "Min Force value- " + Minforcevalue.value.ToString();

		RealBall.Hookpower = PlayerPrefs.GetFloat ("HPvalue");
		RealBall.Loftpower = PlayerPrefs.GetFloat ("LPvalue");
		Manager.ForcevalueMax = PlayerPrefs.GetFloat ("Maxvalue");
		Manager.ForcevalueMin = PlayerPrefs.GetFloat ("Minvalue");
	}
	public void save()
	{
		// Each value is stored first and then read back, so the game fields equal what was saved.
		PlayerPrefs.SetFloat ("HPvalue", Hookpowervalue.value);
		RealBall.Hookpower = PlayerPrefs.GetFloat ("HPvalue");

		PlayerPrefs.SetFloat ("LPvalue", Loftpowervalue.value);
		RealBall.Loftpower = PlayerPrefs.GetFloat ("LPvalue");

		PlayerPrefs.SetFloat ("Maxvalue", Maxforcevalue.value);
		Manager.ForcevalueMax = PlayerPrefs.GetFloat ("Maxvalue");

		PlayerPrefs.SetFloat ("Minvalue", Minforcevalue.value);
		Manager.ForcevalueMin = PlayerPrefs.GetFloat ("Minvalue");

		Hookpowervaluetxt.text = "Hook shot Force- " + PlayerPrefs.GetFloat ("HPvalue").ToString();
		Loftpowervaluetxt.text = "Loft shot Force- " + PlayerPrefs.GetFloat ("LPvalue").ToString();
		Maxforcevaluetxt.text = "Max Force value- " + PlayerPrefs.GetFloat ("Maxvalue").ToString();
		Minforcevaluetxt.text = "Min Force value- " + PlayerPrefs.GetFloat ("Minvalue").ToString();
		configpanel.SetActive (false);
		// Writes PlayerPrefs to disk now rather than waiting for the application to quit.
		PlayerPrefs.Save ();


	}
}
