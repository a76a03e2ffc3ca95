/*
 * When a collider named P3 or P6 enters this trigger, places exc at a fixed local pose for that
 * spot, freezes its Rigidbody, and hands input from carcontrol to exccontrol while hiding Button.
 */
using UnityEngine;

public class Excavaterparking: MonoBehaviour {
	
	
	public GameObject exc;
	public GameObject exccontrol;
	public GameObject carcontrol;
	public parking pk;
	public GameObject PoliceDilog;
	public AudioClip crash;
	public AudioSource audio;
	public GameObject Button;
	// Use this for initialization
	void Start()
	{
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name=="P3")
		{

			// Destroy on a Collider removes only that component, not its GameObject, so this
			// marker cannot trigger again.
			Destroy (collision);
			exc.gameObject.transform.localPosition=new Vector3(456.02f,231.85f,-34.04f);
			exc.gameObject.transform.eulerAngles=new Vector3(0,90,0);
			// FreezeAll stops physics from moving the excavator off the pose just set.
			exc.gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
			exccontrol.SetActive(true);
			carcontrol.SetActive(false);
			Button.SetActive(false);
		}
		if (collision.gameObject.name=="P6")
		{
			Destroy (collision);
			exc.gameObject.transform.localPosition=new Vector3(666.42f,231.53f,99.77f);
			exc.gameObject.transform.eulerAngles=new Vector3(0,90,0);
			exc.gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
			exccontrol.SetActive(true);
			carcontrol.SetActive(false);
			Button.SetActive(false);
		}
	}
	void OnCollisionEnter(Collision col)
	{
	}




}
