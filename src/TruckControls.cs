/*
 * Turns two sliders into frame-by-frame rotation of the truck's trailer and rear door, using the
 * same angle wrapping, range limits and sound gating as the excavator. SelectPart sets GameManager
 * flags to choose which part moves. Lowering the door far enough sets DoorDown, and on level 4,
 * lowering the trailer with the door down swaps the loaded snow model for the emptied one.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class TruckControls : MonoBehaviour 
{
	[Header("Truck Parts")]
	public Slider Trailer;
	public Transform Trailer_T;
	public Slider Door;
	public Transform Door_T;

	[Header("Movement Ranges")]
	public float minTrailer;
	public float maxTrailer;
	public float minDoor;
	public float maxDoor;

	[Header("Truck Sound")]
	public GameObject Sound;
	public GameObject TruckSnow1;
	public GameObject TruckSnow2;


	private float angle;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeScale == 0)
		{
			Sound.SetActive (false);		
		}
		// The trailer takes precedence over the door if both flags are set.
		if (GameManager.Instance.Truck_Trailer == true) 
		{
			if (Trailer.value > 0.5)
			{
				angle = Trailer_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle -360 : angle;
				if (angle < maxTrailer) 
				{
					// The trailer steps 0.3 degrees per frame, so it moves more slowly than the
					// door's one degree.
					Trailer_T.localEulerAngles += new Vector3 (0.3f, 0, 0);
					if (Time.timeScale == 1) 
					{
						Sound.SetActive (true);
					}
				} 
				else 
				{
					Sound.SetActive (false);
				}
			} 
			else if (Trailer.value < 0.5) 
			{
				angle = Trailer_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle-360 : angle;
				if (angle > minTrailer) 
				{
					Trailer_T.localEulerAngles -= new Vector3 (0.3f, 0, 0);
					// angle is the wrapped value read before this step, so the swap happens once
					// the trailer was already at -35 or lower. CurrentLevel comes from
					// GameManager, where it defaults to 3.
					if (angle <= -35 && GameManager.Instance.CurrentLevel == 4 && GameManager.Instance.DoorDown==true) {
						TruckSnow1.SetActive (false);
						TruckSnow2.SetActive (true);
					}
					if (Time.timeScale == 1) 
					{
						Sound.SetActive (true);
					}
				} 
				else 
				{
					Sound.SetActive (false);
				}
			}
			else
			{
				Sound.SetActive (false);
			}
		} 
		else if (GameManager.Instance.Truck_Door == true) 
		{
			// The door's slider is reversed: below 0.5 raises the angle toward maxDoor, and above
			// 0.5 lowers it toward minDoor.
			if (Door.value < 0.5) 
			{
				angle = Door_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle-360 : angle;
				if (angle < maxDoor) 
				{
					Door_T.localEulerAngles += new Vector3 (1, 0, 0);
					if (Time.timeScale == 1) 
					{
						Sound.SetActive (true);
					}
				} 
				else 
				{
					Sound.SetActive (false);
				}
			} 
			else if (Door.value > 0.5) 
			{
				angle = Door_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle-360 : angle;
				if (angle > minDoor) 
				{
					Door_T.localEulerAngles -= new Vector3 (1, 0, 0);
					// Raw 285 wraps to -75, which passes this test. This class only ever sets
					// DoorDown true.
					if (angle <= -70) {
						GameManager.Instance.DoorDown = true;
					}
					if (Time.timeScale == 1) 
					{
						Sound.SetActive (true);
					}
				} 
				else 
				{
					Sound.SetActive (false);
				}
			}
			else
			{
				Sound.SetActive (false);
			}
		}
	}
	/// <summary>
	/// For the part buttons' OnClick: the sliders then drive the part named Trailer or Door.
	/// </summary>
	public void SelectPart(string part)
	{
		// As with the excavator, an unknown name clears both flags and stops both truck parts.
		GameManager.Instance.Truck_Trailer = part == "Trailer";
		GameManager.Instance.Truck_Door = part == "Door";
	}
}
