/*
 * Destroys its object value seconds after Start, unless it is inactive by then.
 */
using UnityEngine;

public class dball : MonoBehaviour
{
	public float value;

	void Start ()
	{
		Invoke ("killthis", value);
	}

	void killthis ()
	{
		if (gameObject.activeInHierarchy) {
			Destroy (this.gameObject);
		}
	}
}
