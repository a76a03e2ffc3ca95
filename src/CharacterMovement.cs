/*
 * Moves a wandering character forward every frame through its CharacterController and turns it 90
 * degrees left or right whenever a forward raycast finds something within rayRange. Start gives it
 * one of four random headings first. When a collider tagged Player enters its trigger, it removes
 * itself and spawns prefab at its position.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour 
{

	CharacterController controller;
	Transform myTransform;
	RaycastHit hit;
	public int rayRange=20;
	public float moveSpeed=5;
	public GameObject prefab;
	bool replaced;
	void Start () 
	{
		controller=GetComponent<CharacterController>();
		myTransform=transform;

		// The int overload of Random.Range excludes the upper bound, so r is 0 to 3: turn right,
		// turn left, turn around, or keep the current yaw.
		int r=Random.Range(0,4);
			
		if (r==0) 
		{
			myTransform.eulerAngles=new Vector3(0,myTransform.eulerAngles.y + 90,0);
		} 
		else if (r==1) 
		{
			myTransform.eulerAngles=new Vector3(0,myTransform.eulerAngles.y - 90,0);
		} 
		else if (r==2) 
		{
			myTransform.eulerAngles=new Vector3(0,myTransform.eulerAngles.y + 180,0);
		}
		else if (r==3)
		{
			myTransform.eulerAngles=new Vector3(0,myTransform.eulerAngles.y,0);
		}
	}

	void Update () 
	{
		// TransformDirection turns the local forward axis into world space, so movement and the
		// ray follow the current yaw.
		Vector3 direction= transform.TransformDirection(Vector3.forward);

		Debug.DrawRay(transform.position + transform.up * 0.2f, direction, Color.red);

		controller.Move((direction*moveSpeed)*Time.deltaTime);
		// The ray starts 0.2 units above the pivot. It is tested every frame, so the character
		// keeps picking new turns for as long as an obstacle stays in range.
		if(Physics.Raycast(transform.position + transform.up * 0.2f, direction, out hit,rayRange) && hit.collider!=null) 
		{
				// r is 0 or 1, giving an even chance of turning right (+90) or left (-90).
				int r=Random.Range(0,2);
			
				if (r==0) 
				{
					myTransform.eulerAngles=new Vector3(0,myTransform.eulerAngles.y + 90,0);
				} 
				else 
				{
					myTransform.eulerAngles=new Vector3(0,myTransform.eulerAngles.y - 90,0);
				}

		}
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag=="Player" && !replaced)
		{
			Debug.Log("Car Collides !");
			// Destroy takes effect at the end of the frame, so the position is still readable for
			// the Instantiate below. replaced stops a second trigger in the same frame from spawning
			// twice.
			replaced=true;
			Destroy (gameObject);

                      Instantiate (prefab, gameObject.transform.position,Quaternion.Euler (0, 0, 0));
		}
	}
}
