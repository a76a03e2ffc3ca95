/*
 * When the Player enters this trigger, checks the machine saved in Preferences against the one the
 * current level needs. Plow (1) on levels 1 and 4 makes snow's Rigidbody non-kinematic so it
 * falls. Truck (3) on levels 2 and 5, or excavator (2) on levels 3 and 6, shows parking. Any other
 * machine shows warning, and leaving the trigger hides it again.
 */
using UnityEngine;

public class CheckMachine : MonoBehaviour {




	public GameObject warning;
	public GameObject snow;
	public GameObject parking;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision)
	{

		if (collision.gameObject.tag=="Player") 
		{


			// A level outside 1 to 6 matches no case, so entering the trigger changes nothing.
			switch (Preferences.Instance.Level)
			{
			case 1:
				if (Preferences.Instance.Machine == 1)
				{
					snow.gameObject.GetComponent<Rigidbody>().isKinematic=false;
				}
				else
				{
					warning.SetActive(true);
				}
				break;
			case 2:
				if (Preferences.Instance.Machine == 3)
				{
					parking.SetActive(true);
				}
				else
				{
					warning.SetActive(true);
				}
				break;
			case 3:
				if (Preferences.Instance.Machine == 2)
				{
					parking.SetActive(true);
				}
				else
				{
					warning.SetActive(true);
				}
				break;
			case 4:

				if (Preferences.Instance.Machine == 1)
				{
					snow.gameObject.GetComponent<Rigidbody>().isKinematic=false;
				}
				else
				{
					warning.SetActive(true);
				}
				
				break;
			case 5:

				if (Preferences.Instance.Machine == 3)
				{
					parking.SetActive(true);
				}
				else
				{
					warning.SetActive(true);
				}
				break;
			case 6:
	
				if (Preferences.Instance.Machine == 2)
				{
					parking.SetActive(true);
				}
				else
				{
					warning.SetActive(true);
				}
				break;
			}
		}
	
	}
	void OnTriggerExit(Collider collision)
	{
		
		if (collision.gameObject.tag=="Player") 
		{
			// Only warning is hidden on exit; parking stays active and snow stays non-kinematic
			// once released.
			warning.SetActive(false);
		}
	}
}
