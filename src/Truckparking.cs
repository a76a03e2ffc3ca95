/*
 * Reacts to named trigger markers. Parking freezes the truck's Rigidbody and hands input from
 * carcontrol to truckcontrol, and P21 marks pk as complete.
 */
using UnityEngine;

public class Truckparking: MonoBehaviour {

	public GameObject truck;

	public GameObject truckcontrol;
	public GameObject carcontrol;
	public parking pk;
	public GameObject PoliceDilog;
	public GameObject target;
	public AudioClip crash;
	public AudioSource audio;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision)
	{
		// The two checks are separate ifs, and each entering collider is tested against both
		// names.
		if (collision.gameObject.name=="Parking")
		{
			// FreezeAll keeps physics from moving the parked truck while its controls change.
			truck.gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
			truckcontrol.SetActive(true);
			carcontrol.SetActive(false);
		}
		if (collision.gameObject.name=="P21")
		{

			pk.complete=true;
		}
	}
	void OnCollisionEnter(Collision col)
	{
	}
}
