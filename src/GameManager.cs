/*
 * Holds the gameplay state that the control, trigger and menu scripts share, as one lazily created
 * object. Because it is a plain class held in a static field, its values survive scene loads until
 * code resets them.
 */
using UnityEngine;


//GameManager 
//--------------
//this script holds the shared game state

public class GameManager 
{
	//GAME VARIABLES
	private static GameManager instance = null ;

	//GAME STATUS 
	public string GameStatus;

	//CONTROLS
	public int CurrentLevel = 3 ;
	public float CurrentTime;	//current time in game
	public int CurrentSpeed;
	public int Objectives;
	public bool reward;
	public bool nextMsg;
	public bool LevelUpdated;
	public bool isFirstTime;
	public bool showAd;
	public bool ShowInstruction;
	public bool Exc_Body;
	public bool Exc_Elbow;
	public bool Exc_Arm;
	public bool Exc_Hands;
	public bool Exc_Camera;
	public bool inHand;
	public bool ObjectFall;
	public bool Exc_Down;
	public bool At_location;
	public bool Truck_Door;
	public bool Truck_Trailer;
	public bool AtDrop;
	public bool DoorDown;
	public bool snowfinich;
	public bool textureMove;


	private GameManager()
	{
	}

	/// <summary>
	/// The instance is created on first access, and the private constructor makes this property the
	/// only way to get one.
	/// </summary>
	public static GameManager Instance
	{
		get 
		{
			if (instance == null) 
			{
				instance = new GameManager();

			}
			return instance;
		}
	}
}
