/*
 * Judges a snow delivery. Touching a Road-tagged object before reaching P45 marks the parking
 * state failed, and entering P2 marks it complete. Entering P45 ends the check and, three seconds
 * later, moves control, camera and minimap from truck to truck2.
 */
using UnityEngine;
using System.Collections;

public class SnowCheck : MonoBehaviour 
{


	public parking pk;
	public GameObject truck;
	public GameObject door;
	public GameObject trailer;
	public GameObject snowinroad;
	public GameObject snowintruck;
	public GameObject doorbutton;
	public GameObject carcontrol;
	public GameObject truckcontrol;
	public GameObject nextstop;
	public GameObject dilog;
	/// <summary>
	/// Once end is true, road contact no longer counts as a failure.
	/// </summary>
	bool end;
	public GameObject truck2;
	public bl_MiniMap map;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag =="Road"){
			if (!end) {
				pk.failed = true;
			}
		}
	}
	void OnTriggerEnter (Collider collision)
	{
		if(collision.gameObject.name=="P45")
		{
			print ("in" );
			end = true;
			StartCoroutine (SwapToTruck2());


		}
		if(collision.gameObject.name=="P2")
		{
			pk.complete = true;

		}
	}
	IEnumerator SwapToTruck2()
	{
		// The three second delay is in scaled game time, so a pause postpones the switch.
		yield return new WaitForSeconds (3f);
		carcontrol.SetActive (true);
		truckcontrol.SetActive (false);
		truck2.SetActive (true);
		snowinroad.SetActive (true);
		doorbutton.SetActive (false);
		nextstop.SetActive (true);
		map.m_Target = truck2.gameObject;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<VehicleCamera> ().target = truck2.transform;

		truck.SetActive (false);
	}

}
