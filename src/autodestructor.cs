using UnityEngine;

public class autodestructor : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The object removes itself one second after it starts.
		Invoke ("killspark", 1);
	}

	void killspark ()
	{
		Destroy (this.gameObject);
	}
}
