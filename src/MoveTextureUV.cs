/*
 * Scrolls this renderer's main texture while the shared GameManager.textureMove flag is set. Down
 * raises the flag and sets the vertical direction, and Up clears it.
 */
using UnityEngine;

public class MoveTextureUV : MonoBehaviour 
{
	public float y;
	public float x=0.5f;
	public float direction;
	Renderer rend;
	void Start () 
	{
		rend= GetComponent<Renderer>();	
		GameManager.Instance.textureMove = false;
	}

	void Update ()
	{
	    // Offsets come from Time.time, not from an accumulated sum. For example, with x 0.5 at 4 s
	    // the offset is 2, so scrolling resumes where continuous motion would be.
	    float offset = Time.time * x;
		float offset1 = Time.time * y*direction;
		if (GameManager.Instance.textureMove) 
		{
			// Reading rend.material gives this renderer its own material instance, so other users
			// of the shared material do not scroll.
			rend.material.mainTextureOffset = new Vector2 (offset, offset1);
		}

	}

	public void Down(int i)
	{
		direction=i;
		GameManager.Instance.textureMove = true;
	}

	public void Up()
	{
		GameManager.Instance.textureMove = false;
	
	}

}
