/*
 * Lets the on-foot character switch into one of three machines and back. Entering a trigger of an
 * object named plow, exc or truck saves Machine as 1, 2 or 3 through Preferences and shows button.
 * CheckMachine later reads that same value. selectbutton enables the chosen machine's RCC
 * controller and camera config. It hides the character and its camera, shows the vehicle camera
 * and controls, and points the vehicle camera and minimap at the machine. It also enables the
 * minimap item for the current level's target. selectbutton2 undoes the driving state and puts the
 * character at the machine's child named point.
 */
using UnityEngine;

public class MachineSelect : MonoBehaviour {
	public GameObject maincamrea;
	public GameObject camrea2;
	public GameObject controls;
	public GameObject joystick;
	public GameObject button;
	public GameObject button2;
	public GameObject charter;
	public GameObject plow;
	public GameObject exc;
	public GameObject truck;
	public bl_MiniMap map;
	public GameObject[] targets;
	// Use this for initialization
	void Start () {
		print (gameObject.name);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Overlapping triggers overwrite Machine in entry order, so the last machine entered is the
	/// one selected.
	/// </summary>
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name=="plow") 
		{
			// The setter also writes every preference to PlayerPrefs, so the choice persists
			// across sessions.
			Preferences.Instance.Machine=1;
			button.SetActive (true);
		}
		if (collision.gameObject.name=="exc") 
		{
			Preferences.Instance.Machine=2;
			button.SetActive (true);
		}
		if (collision.gameObject.name=="truck") 
		{
			Preferences.Instance.Machine=3;
			button.SetActive (true);
		}
	}
	/// <summary>
	/// Leaving any of the three hides button, even if the character is still inside another
	/// machine's trigger.
	/// </summary>
	void OnTriggerExit(Collider collision)
	{

		if (collision.gameObject.name=="plow") 
		{
			
			button.SetActive (false);
			
		}
		if (collision.gameObject.name=="exc") 
		{

			button.SetActive (false);
			
		}
		if (collision.gameObject.name=="truck") 
		{
			
			button.SetActive (false);
			
		}
	}

	public void selectbutton()
	{
		button.SetActive (false);
		button2.SetActive (true);

		// Level n enables targets[n - 1], so targets needs six elements. Levels outside 1 to 6
		// enable no target.
		switch (Preferences.Instance.Level)
		{
		case 1:

			targets[0].GetComponent<bl_MiniMapItem>().enabled=true;
			break;
		case 2:

			targets[1].GetComponent<bl_MiniMapItem>().enabled=true;
			break;
		case 3:

			targets[2].GetComponent<bl_MiniMapItem>().enabled=true;
			break;
		case 4:

			targets[3].GetComponent<bl_MiniMapItem>().enabled=true;
			break;
		case 5:

			targets[4].GetComponent<bl_MiniMapItem>().enabled=true;
			break;
		case 6:

			targets[5].GetComponent<bl_MiniMapItem>().enabled=true;
			break;
		}
		// A Machine value outside 1 to 3 only swaps the buttons and changes no camera or control.
		if (Preferences.Instance.Machine == 1) 
		{

			plow.gameObject.GetComponent<RCCCarControllerV2>().enabled=true;
			plow.gameObject.GetComponent<RCCCarCameraConfig>().enabled=true;
			camrea2.SetActive(false);
			charter.SetActive(false);
			maincamrea.SetActive(true);
			controls.SetActive(true);
			joystick.SetActive(false);
			// This lookup runs after maincamrea is activated, because FindGameObjectWithTag only
			// returns active objects.
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = plow.transform;

			map.m_Target=plow.gameObject;
		} 
		else if (Preferences.Instance.Machine == 2) 
		{
			exc.gameObject.GetComponent<RCCCarControllerV2>().enabled=true;
			exc.gameObject.GetComponent<RCCCarCameraConfig>().enabled=true;
			camrea2.SetActive(false);
			charter.SetActive(false);
			maincamrea.SetActive(true);
			controls.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = exc.transform;

			map.m_Target=exc.gameObject;
		} 
		else if (Preferences.Instance.Machine == 3) 
		{
			truck.gameObject.GetComponent<RCCCarControllerV2>().enabled=true;
			truck.gameObject.GetComponent<RCCCarCameraConfig>().enabled=true;
			camrea2.SetActive(false);
			charter.SetActive(false);
			maincamrea.SetActive(true);
			controls.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>().target = truck.transform;

			map.m_Target=truck.gameObject;
		}

	}
	/// <summary>
	/// The minimap item and map.m_Target are left as selectbutton set them.
	/// </summary>
	public void selectbutton2()
	{
		button.SetActive (true);
		button2.SetActive (false);
		if (Preferences.Instance.Machine == 1) 
		{
			plow.gameObject.GetComponent<RCCCarControllerV2>().enabled=false;
			plow.gameObject.GetComponent<RCCCarCameraConfig>().enabled=false;
			camrea2.SetActive(true);
			charter.SetActive(true);
			maincamrea.SetActive(false);
			controls.SetActive(false);
			joystick.SetActive(true);
			// Transform.Find searches direct children by name and returns null if no child named
			// point exists.
			charter.transform.position=plow.gameObject.transform.Find("point").position;
		} 
		else if (Preferences.Instance.Machine == 2) 
		{
			exc.gameObject.GetComponent<RCCCarControllerV2>().enabled=false;
			exc.gameObject.GetComponent<RCCCarCameraConfig>().enabled=false;
			camrea2.SetActive(true);
			charter.SetActive(true);
			maincamrea.SetActive(false);
			controls.SetActive(false);
			joystick.SetActive(true);
			charter.transform.position=exc.gameObject.transform.Find("point").position;
		} 
		else if (Preferences.Instance.Machine == 3) 
		{
			truck.gameObject.GetComponent<RCCCarControllerV2>().enabled=false;
			truck.gameObject.GetComponent<RCCCarCameraConfig>().enabled=false;
			camrea2.SetActive(true);
			charter.SetActive(true);
			maincamrea.SetActive(false);
			controls.SetActive(false);
			joystick.SetActive(true);
			charter.transform.position=truck.gameObject.transform.Find("point").position;
		}
	}
}
