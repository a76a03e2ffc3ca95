/*
 * Watches this object's triggers to drive the loading task through GameManager. Touching snow
 * while empty shows the carried snow and sets inHand, and At_location stays true only while inside
 * the finish point. On levels 3 and 6, touching the truck while carrying hands play over from the
 * excavator to the truck: it enables the truck's controls, retargets the camera and minimap, and
 * hides the excavator.
 */
using UnityEngine;

public class ObjectControl : MonoBehaviour 
{

	public GameObject Lift_Object;
	public GameObject snowtruck;
	public Transform Parent;
	public parking pk;
	public GameObject truckdummy;
	public GameObject truckdummy3;
	public GameObject truck;
	public GameObject exc;
	public GameObject excdummy;
	public GameObject excdummy3;
	public GameObject p2;
	public GameObject p3;
	public GameObject target;
	public GameObject target3;
	public GameObject exccontrol;
	public GameObject carcontrol;
	public GameObject camer1;
	public GameObject camer2;
	public bl_MiniMap map;

	// Use this for initialization
	void Start () 
	{
		print (this.gameObject.name);
		// The excavator starts empty, so the first snow contact always picks up a load.
		GameManager.Instance.inHand = false;
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Snow")
		{
			// Only one load is carried at a time, so snow contact while carrying is ignored.
			if (GameManager.Instance.inHand == false) 
			{
				Lift_Object.SetActive (true);
				GameManager.Instance.inHand = true;
			} 
		}
		else if (col.gameObject.tag == "FinishPoint") 
		{
			GameManager.Instance.At_location = true;
		}
		// This is a separate if rather than an else-if, so it is checked after the tests above;
		// levels other than 3 and 6 do nothing here.
		if(col.gameObject.tag=="truck"){
			if (Preferences.Instance.Level == 3) {
				Debug.Log (" enter");
				if (GameManager.Instance.inHand == true) {
					Debug.Log (" enter22");
					snowtruck.SetActive (true);
					// Unparenting it keeps it from following its former parent or going inactive
					// with it.
					snowtruck.transform.parent = null;
					target3.GetComponent<bl_MiniMapItem> ().HideItem ();
					truck.SetActive (true);
					truckdummy3.SetActive (false);
					excdummy3.SetActive (true);
					exccontrol.SetActive (false);
					carcontrol.SetActive (true);
					// Enabling the truck's controller and camera config, then retargeting the
					// camera and minimap before disabling exc, completes the switch. Level 6
					// repeats this with truckdummy, excdummy, target and p2 in place of the level
					// 3 objects.
					truck.gameObject.GetComponent<RCCCarControllerV2> ().enabled = true;
					truck.gameObject.GetComponent<RCCCarCameraConfig> ().enabled = true;
					GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<VehicleCamera> ().target = truck.transform;
					map.m_Target = truck.gameObject;
					p3.SetActive (true);
					exc.SetActive (false);
				}
			}
			else if (Preferences.Instance.Level == 6) {
				Debug.Log (" enter");
				if (GameManager.Instance.inHand) {
					Debug.Log (" enter22");
					target.GetComponent<bl_MiniMapItem> ().HideItem ();
					truck.SetActive (true);
					truckdummy.SetActive (false);
					snowtruck.SetActive (true);
					snowtruck.transform.parent = null;
					excdummy.SetActive (true);
					exccontrol.SetActive (false);
					carcontrol.SetActive (true);
					truck.gameObject.GetComponent<RCCCarControllerV2> ().enabled = true;
					truck.gameObject.GetComponent<RCCCarCameraConfig> ().enabled = true;
					GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<VehicleCamera> ().target = truck.transform;
					map.m_Target = truck.gameObject;
					p2.SetActive (true);
					exc.SetActive (false);
				}
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="FinishPoint")
		{
			GameManager.Instance.At_location = false;
		}
	}
}
