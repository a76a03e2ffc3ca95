using UnityEngine;

/// <summary>
/// The end of a level. Scripts set complete or failed; the next frame shows the matching panel, and
/// completing unlocks the level after the one played.
/// </summary>
public class parking : MonoBehaviour {

	public bool complete;
	public bool failed;
	public GameObject completePanel;
	public GameObject failedPanel;

	// Update is called once per frame
	void Update () {
		if (complete && !completePanel.activeSelf)
		{
			if (Preferences.Instance.LevelUnlock < Preferences.Instance.Level + 1)
			{
				Preferences.Instance.LevelUnlock = Preferences.Instance.Level + 1;
			}
			completePanel.SetActive (true);
		}
		else if (failed)
		{
			failedPanel.SetActive (true);
		}
	}
}
