/*
 * Drives the level selection screen. On start it enables only as many buttons as the saved unlock
 * count allows, and each level handler stores the chosen level and loads the next scene while the
 * loading panel is shown. Left and Right play the page animations and swap which arrow is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; 

public class LevelSelection : MonoBehaviour {
	public List<Button> selectionButtons = new List<Button>();
	public Sprite lockSprite;
	public GameObject loading;
    public GameObject left,right;
    public Animator levels;
	// Use this for initialization
	void Start () {
		loading.SetActive (false);
        left.SetActive(false);

        // Button a is usable only when a is below LevelUnlock. With LevelUnlock 2, buttons 0 and 1
        // work, and the rest are disabled and show lockSprite on their child named Image.
        for (int a = 0; a < selectionButtons.Count; a++) {

			if (a < Preferences.Instance.LevelUnlock) {
				selectionButtons[a].enabled = true; 
			} else {
				
				selectionButtons[a].enabled = false;
				selectionButtons[a].gameObject.transform.Find("Image").GetComponent<Image>().sprite = lockSprite;

			}

		}
  

    }

	void LateUpdate () {


		if (Input.GetKey(KeyCode.Escape)) 
		{
			Application.Quit();
		}


	}
	void BackMainMenu(){
		Application.LoadLevel ("Environment Selection");


        StartDialog();

	}
	public void level1a()
    {
		LoadLoading (0);
	}
	public void level2a(){
		LoadLoading (1);
	}
	public void level3a(){
		LoadLoading (2);
	}
	public void level4a(){
		LoadLoading (3);
	}
	public void level5a(){
		LoadLoading (4);
	}
	public void level6a(){
		LoadLoading (5);
	}
	/// <summary>
	/// levelNo is 0-based but is stored 1-based: level3a passes 2 and saves Level 3. The scene
	/// loaded is the one after this one in build order.
	/// </summary>
	void LoadLoading(int levelNo){
		loading.SetActive (true);
		Preferences.Instance.Level = levelNo+1;
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void Left()
    {
        levels.Play("Left");
        left.SetActive(true);
        right.SetActive(false);

    }

    public void Right()
    {

        levels.Play("right");
        left.SetActive(false);
        right.SetActive(true);

    }
    //GUI
    public static void StartDialog()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
    }
}
