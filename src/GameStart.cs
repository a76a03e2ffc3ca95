/*
 * Pauses the game behind screen at startup until start() hides it and sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStart : MonoBehaviour {

	void Start () {

		screen.SetActive (true);
		Time.timeScale=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void start()
	{
		screen.SetActive (false);
		Time.timeScale=1;
	}
	public GameObject plane;
	public GameObject screen;
}
