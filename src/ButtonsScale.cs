using UnityEngine;

/// <summary>
/// Scales the button up while the object named "center" is inside its trigger, and back down when
/// it leaves. Needs an Animator with the "scaleup" and "scaledown" states.
/// </summary>
public class ButtonsScale : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider collision)
	{
		if (collision.gameObject.name == "center")
		{
			transform.GetComponent<Animator>().Play("scaleup");


		}
	}


	void OnTriggerExit (Collider collision)
	{
		if (collision.gameObject.name == "center")
		{
			transform.GetComponent<Animator>().Play("scaledown");
		}
	}
}
