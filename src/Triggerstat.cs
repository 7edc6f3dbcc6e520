/*
 * Exposes one UI Text field, stat, set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class Triggerstat : MonoBehaviour {
	public Text stat;
}
