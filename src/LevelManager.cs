/*
 * Activates the level object, storyboard and camera matching the saved level and pauses the game
 * until closeObjective is called. Awake runs before Start. Start then moves the truck to a fixed
 * pose and swaps it for snow on levels 3 and 6.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public List<GameObject> Levels=new List<GameObject>();
	public GameObject[] storyBoard;
	public GameObject[] Camera;

	public Transform[] playerSpown;
	public Transform player;
	public GameObject carcamera;

	public GameObject truck;
	public GameObject snow;
	public GameObject buttons;
	public GameObject planecontrols;
	public GameObject plane;
	public GameObject sponer;

	void Start()
	{
		if (Preferences.Instance.Level == 3) 
		{
			truck.gameObject.transform.localPosition = new Vector3 (460.36f, 231.67f, -27.61f);
			truck.gameObject.transform.eulerAngles=new Vector3(0,0,0);
			truck.SetActive(false);
			snow.SetActive(true);
		}
		if (Preferences.Instance.Level == 6) 
		{
			truck.gameObject.transform.localPosition = new Vector3 (671.3671f, 231.57f, 92.63f);
			truck.gameObject.transform.eulerAngles=new Vector3(0,180,0);
			truck.SetActive(false);
			snow.SetActive(true);
		}

	}
	void Awake ()
	{
		// TruckControls reads the chosen level from GameManager.
		GameManager.Instance.CurrentLevel = Preferences.Instance.Level;
		// Levels, storyBoard and Camera are parallel and indexed by Level - 1, so level 3 uses
		// element 2. Level must be at least 1 for the index to exist.
		if (Preferences.Instance.Level <= Levels.Count) 
		{
			Levels[Preferences.Instance.Level-1].gameObject.SetActive(true);
			storyBoard[Preferences.Instance.Level-1].SetActive(true);
			Camera[Preferences.Instance.Level-1].SetActive(true);
			Time.timeScale=0;
		}
		else
		{

			// A level beyond the list shows the last level only, with no storyboard or camera, and
			// time is not paused.
			Levels[Levels.Count-1].gameObject.SetActive(true);
		}

	}

	public void closeObjective()
	{
		StopAllCoroutines ();
		// Uses Level - 1 without the bounds check in Awake, so the saved level must be within
		// storyBoard and Camera.
		storyBoard[Preferences.Instance.Level-1].SetActive(false);
		Camera[Preferences.Instance.Level-1].SetActive(false);
		Time.timeScale=1;
	}
	public void showStory()
	{

	}


}
