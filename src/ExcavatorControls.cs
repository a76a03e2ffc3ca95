/*
 * Turns four UI sliders into frame-by-frame rotation of the excavator's body, elbow, arm and hand,
 * and runs the snow-dump step of the loading task. Each frame, Update reads which part the shared
 * GameManager flags select and steps that transform one degree toward the slider's side of 0.5,
 * within that part's min/max range. It keeps the sound object on only while a part is actually
 * moving at normal time scale. Moving the hand also sets Exc_Down; together with inHand and
 * At_location, which are set by trigger code, that flag starts the dump particle and a timed
 * decrement of Objectives.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExcavatorControls : MonoBehaviour 
{
	/// <summary>
	/// Each slider is paired with the transform it turns, and a slider only picks a direction: its
	/// value is compared with 0.5 and never used as an angle.
	/// </summary>
	[Header("Excavator Parts")]
	public Slider Body;
	public Transform Body_T;
	public Slider Elbow;
	public Transform Elbow_T;
	public Slider Arm;
	public Transform Arm_T;
	public Slider Hand;
	public Transform Hand_T;

	/// <summary>
	/// Limits are signed degrees, compared with the wrapped local angle of each part: Y for the
	/// body and X for the elbow, arm and hand.
	/// </summary>
	[Header("Movement Ranges")]
	public float minBody;
	public float maxBody;
	public float minElbow;
	public float maxElbow;
	public float minArm;
	public float maxArm;
	public float minHand;
	public float maxHand;

	[Header("Excavator Sound")]
	public GameObject Sound;
	public GameObject SnowParticle;
	public GameObject SnowObject;

	private float angle;
	void Update () 
	{
		// Sound is forced off while paused, and the moving branches below only switch it on when
		// timeScale is exactly 1, so a pause cannot leave it playing.
		if(Time.timeScale == 0)
		{
			Sound.SetActive (false);		
		}
		// The hand must be lowered, snow must be carried and the excavator must be at the finish
		// point. Clearing inHand here makes the dump fire once per load, and the coroutine
		// finishes it later.
		if(GameManager.Instance.Exc_Down==true  && GameManager.Instance.inHand==true && GameManager.Instance.At_location==true )
		{
			SnowParticle.SetActive(true);
			SnowObject.SetActive(false);
			GameManager.Instance.inHand=false;
			StartCoroutine (DeactivateSnow ());

		}

		// The else-if chain moves only one part per frame; if several flags were true, Body would
		// win, then Elbow, Arm and Hand.
		if (GameManager.Instance.Exc_Body == true) 
		{
			// A slider above 0.5 raises the angle and one below 0.5 lowers it; exactly 0.5 is the
			// neutral rest that stops the part and mutes the sound.
			if (Body.value > 0.5) 
			{
				angle = Body_T.transform.localEulerAngles.y;
				// localEulerAngles reports 0 to 360, so values past 180 are folded to negatives to
				// match the signed limits; for example, 350 becomes -10.
				angle = (angle > 180) ? angle - 360 : angle;
				// The limit is checked before the one-degree step, so a part that starts off whole
				// degrees can end up to one degree past maxBody: 44.5 below 45 steps to 45.5.
				if (angle < maxBody) 
				{
					Body_T.localEulerAngles += new Vector3 (0, 1, 0);
					if (Time.timeScale == 1) {
						Sound.SetActive (true);
					}
				} 
				else 
				{
					Sound.SetActive (false);
				}
			} 
			else if (Body.value < 0.5) 
			{
				angle = Body_T.transform.localEulerAngles.y;
				angle = (angle > 180) ? angle-360 : angle;
				if (angle > minBody) 
				{
					Body_T.localEulerAngles -= new Vector3 (0, 1, 0);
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
		} else if (GameManager.Instance.Exc_Elbow == true) 
		{
			if (Elbow.value > 0.5)
			{
				angle = Elbow_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if (angle < maxElbow) 
				{
					Elbow_T.localEulerAngles += new Vector3 (1, 0, 0);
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
			else if (Elbow.value < 0.5) 
			{
				angle = Elbow_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle-360 : angle;
				if (angle > minElbow) 
				{
					Elbow_T.localEulerAngles -= new Vector3 (1, 0, 0);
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
		else if (GameManager.Instance.Exc_Arm == true) 
		{
			if (Arm.value > 0.5) 
			{
				angle = Arm_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle- 360 : angle;
				if (angle < maxArm) 
				{
					Arm_T.localEulerAngles += new Vector3 (1, 0, 0);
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
			else if (Arm.value < 0.5) 
			{
				angle = Arm_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle-360 : angle;
				if (angle > minArm) 
				{
					Arm_T.localEulerAngles -= new Vector3 (1, 0, 0);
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
		else if (GameManager.Instance.Exc_Hands == true) 
		{
			if (Hand.value > 0.5) 
			{
				angle = Hand_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if (angle < maxHand) 
				{
					Hand_T.localEulerAngles += new Vector3 (1, 0, 0);
					// This uses the raw angle. Above 330, which is wrapped -30 to 0, the hand
					// counts as raised and can no longer trigger a dump.
					if (Hand_T.localEulerAngles.x > 330) 
					{
						GameManager.Instance.Exc_Down = false;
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
			else if (Hand.value < 0.5) 
			{
				angle = Hand_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if (angle > minHand) 
				{
					Hand_T.localEulerAngles -= new Vector3 (1, 0, 0);
					// Raw 289 to 330 is wrapped -71 to -30; for example, raw 300 is -60, which
					// counts as lowered far enough to dump. The check runs only while lowering and
					// after the step.
					if (Hand_T.localEulerAngles.x >= 289 && Hand_T.localEulerAngles.x <= 330) 
					{
						GameManager.Instance.Exc_Down = true;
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
	/// For the part buttons' OnClick: the sliders then drive the part named Body, Elbow, Arm or Hand.
	/// </summary>
	public void SelectPart(string part)
	{
		// Each flag is compared with the string, so a known name makes exactly one flag true, and
		// any other name clears all four and stops every part.
		GameManager.Instance.Exc_Body = part == "Body";
		GameManager.Instance.Exc_Elbow = part == "Elbow";
		GameManager.Instance.Exc_Arm = part == "Arm";
		GameManager.Instance.Exc_Hands = part == "Hand";
	}
	/// <summary>
	/// The 2.5 second wait is in scaled game time, so a pause stretches it. After it, the particle
	/// is hidden and one objective is counted off.
	/// </summary>
	IEnumerator DeactivateSnow()
	{
		yield return new WaitForSeconds (2.5f);
		SnowParticle.SetActive (false);
		GameManager.Instance.Objectives--;
	}

}
