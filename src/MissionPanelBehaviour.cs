/*
 * Sets the mission title, then hides this panel after timeToDesable seconds.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class MissionPanelBehaviour : MonoBehaviour {
	public Text title;
	public float timeToDesable;

	public void SetValuesAndStart(string newTitle) {
		title.text = newTitle;
		// Invoke finds Disable by its name string, so renaming that method breaks the delayed
		// hide.
		Invoke("Disable", timeToDesable);
	}

	public void Disable() {
		gameObject.SetActive(false);
	}
}
