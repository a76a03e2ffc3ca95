/*
 * Drives the game through the helpers inherited from Play and checks what a player would see:
 * which objects show, component flags, saved preferences and the lines the services print to the
 * captured console output. Each test starts from the state the Play constructor builds, with the
 * menu already opened once, so visit counts and interstitial numbers include that first open.
 * Timed steps run through Frames, one engine frame each, or the "wait" command, so the frame
 * counts asserted below are the exact points at which a movement stops or a state flips. The last
 * test drives the compression classes directly, without the game.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using Unity.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the player does, from the main menu to the end of a level.
/// </summary>
public class JobTests : Play
{
	/// <summary>
	/// The constructor's open already hid the banner and asked for interstitial 0, so both lines
	/// are in the output before anything here runs. Opening must undo a stopped time scale and
	/// paused audio. The visit count reads 2 after the second open and a restart. The third open,
	/// with the remove-ads key set, shows the rating dialog and prints no interstitial.
	/// </summary>
	[Fact]
	public void MenuOpensResumesCountsVisitsAndShowsAds ()
	{
		Assert.Contains ("ads: HideBanner", output.ToString ());
		Assert.Contains ("ads: ShowInterstitial(0)", output.ToString ());
		Time.timeScale = 0;
		AudioListener.pause = true;
		Game.Open ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (Shown ("RateUsDialog"));
		Restart ();
		Assert.Equal (2, Preferences.Instance.RateUs);
		PlayerPrefs.SetInt ("cts_unlock_remove_ads", 1);
		output.GetStringBuilder ().Clear ();
		Game.Open ();
		Assert.True (Shown ("RateUsDialog"));
		Assert.Contains ("ads: HideBanner", output.ToString ());
		Assert.DoesNotContain ("ShowInterstitial", output.ToString ());
	}

	/// <summary>
	/// Walks each menu button and its close button. Escape opens the exit dialog and Space closes
	/// it; only Exitok sets the engine's quit flag.
	/// </summary>
	[Fact]
	public void MenuButtons ()
	{
		Do ("press", "MainMenu", "Play");
		Assert.False (Shown ("Menu"));
		Assert.True (Shown ("LevelSelection"));
		Assert.Contains ("ads: ShowInterstitial(1)", output.ToString ());
		Do ("press", "MainMenu", "CloseLevelSelection");
		Assert.True (Shown ("Menu"));
		Assert.False (Shown ("LevelSelection"));
		Do ("press", "MainMenu", "Help");
		Assert.True (Shown ("Help"));
		Do ("press", "MainMenu", "CloseHelp");
		Assert.False (Shown ("Help"));
		Do ("press", "MainMenu", "Exit");
		Assert.True (Shown ("ExitDialog"));
		Do ("press", "MainMenu", "NoExit");
		Assert.False (Shown ("ExitDialog"));
		Do ("key", "Escape");
		Assert.True (Shown ("ExitDialog"));
		Do ("key", "Space");
		Assert.False (Shown ("ExitDialog"));
		Assert.False (Engine.quit);
		Do ("press", "MainMenu", "Exitok");
		Assert.True (Engine.quit);
	}

	/// <summary>
	/// RateUsNow and RateUsLater both close the dialog, but the count of 2 shows that only
	/// RateUsNow and the menu's RateUs button ask for a review.
	/// </summary>
	[Fact]
	public void RatingFeedbackAndLinks ()
	{
		O ("RateUsDialog").SetActive (true);
		Do ("press", "MainMenu", "RateUsNow");
		Assert.False (Shown ("RateUsDialog"));
		O ("RateUsDialog").SetActive (true);
		Do ("press", "MainMenu", "RateUsLater");
		Assert.False (Shown ("RateUsDialog"));
		Do ("press", "MainMenu", "RateUs");
		Assert.Equal (2, output.ToString ().Split ("rating: AskForReviewNow").Length - 1);
		Do ("press", "MainMenu", "FeedBack");
		Assert.Contains ("OpenURL mailto:support@example.com?subject=Feeback%3ASnow%20Machines%7CV1.0%7CAndroid&body=\n", output.ToString ());
		Do ("press", "MainMenu", "MoreFun");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString ());
	}

	/// <summary>
	/// The purchase is reported as not paid, so the next Play still asks for an interstitial.
	/// </summary>
	[Fact]
	public void RemoveAdsAndRestoreStayUnpaid ()
	{
		Do ("press", "MainMenu", "RemoveAdsUp");
		Do ("press", "MainMenu", "Restore");
		Assert.Contains ("billing: BuyInAppProduct(0): not paid", output.ToString ());
		Assert.Contains ("billing: RestorePurchases", output.ToString ());
		Do ("press", "MainMenu", "Play");
		Assert.Contains ("ads: ShowInterstitial(1)", output.ToString ());
	}

	/// <summary>
	/// With LevelUnlock at 3, buttons 1 to 3 are enabled and show their level sprite, while 4 to 6
	/// are disabled and show the lock sprite.
	/// </summary>
	[Fact]
	public void LevelSelectionLocksLoadsAndScrolls ()
	{
		Preferences.Instance.LevelUnlock = 3;
		Do ("press", "MainMenu", "Play");
		Assert.False (Shown ("Loading"));
		for (int i = 1; i <= 6; i++)
		{
			Assert.Equal (i < 4, Get<Button> ("LevelButton" + i).enabled);
			Assert.Equal (i < 4 ? "level" + i : "lock", O ("LevelButton" + i).transform.Find ("Image").GetComponent<Image> ().sprite.name);
		}
		// Each arrow plays its own animator state and swaps which arrow is shown.
		Do ("press", "LevelSelection", "Left");
		Assert.Equal ("Left", Get<Animator> ("Levels").played);
		Assert.True (Shown ("LeftArrow"));
		Assert.False (Shown ("RightArrow"));
		Do ("press", "LevelSelection", "Right");
		Assert.Equal ("right", Get<Animator> ("Levels").played);
		Assert.False (Shown ("LeftArrow"));
		Assert.True (Shown ("RightArrow"));
		// Choosing a level shows the loading screen and stores the level at once; the scene itself
		// loads one frame later.
		O ("LevelSelection").SendMessage ("level6a");
		Assert.True (Shown ("Loading"));
		Assert.Equal (6, Preferences.Instance.Level);
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Shown ("Level6"));
		// Escape on level selection quits straight away, unlike on the menu, where it only opens
		// the exit dialog.
		Game.Open ();
		Do ("press", "MainMenu", "Play");
		Do ("key", "Escape");
		Assert.True (Engine.quit);
	}

	/// <summary>
	/// Restart drops the Preferences and GameManager singletons but keeps the file path, so these
	/// five values must come back from the saved file.
	/// </summary>
	[Fact]
	public void PreferencesSurviveARestart ()
	{
		Preferences.Instance.Level = 4;
		Preferences.Instance.Score = 70;
		Preferences.Instance.RateUs = 5;
		Preferences.Instance.LevelUnlock = 3;
		Preferences.Instance.Machine = 2;
		Restart ();
		Assert.Equal (new[] { 4, 70, 5, 3, 2 }, new[] { Preferences.Instance.Level, Preferences.Instance.Score, Preferences.Instance.RateUs, Preferences.Instance.LevelUnlock, Preferences.Instance.Machine });
	}

	/// <summary>
	/// Level 2 opens with its storyboard and camera under a start screen, with time stopped. Start
	/// resumes time, and closing the objective hides the storyboard and camera.
	/// </summary>
	[Fact]
	public void GameplayStartsTheChosenLevelPaused ()
	{
		Do ("press", "MainMenu", "Play");
		Do ("press", "LevelSelection", "level2a");
		Assert.True (Shown ("Level2") && Shown ("Story2") && Shown ("Camera2") && Shown ("StartScreen"));
		Assert.False (Shown ("Level1"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, GameManager.Instance.CurrentLevel);
		Do ("press", "GameStart", "start");
		Assert.False (Shown ("StartScreen"));
		Assert.Equal (1, Time.timeScale);
		Do ("press", "LevelManager", "closeObjective");
		Assert.False (Shown ("Story2") || Shown ("Camera2"));
		// On level 3 the truck starts hidden at a fixed spot, and the snow pile is shown.
		Level (3);
		Assert.False (Shown ("truck"));
		Assert.Equal ("(460.36, 231.67, -27.61)", O ("truck").transform.position.ToString ());
		Assert.True (Shown ("SnowPile"));
	}

	/// <summary>
	/// Entering a machine's zone shows the board button and stores the machine's number, 3 for the
	/// truck. selectbutton hands the camera, minimap and controls to the machine, and selectbutton2
	/// hands them back.
	/// </summary>
	[Fact]
	public void BoardingAndLeavingAMachine ()
	{
		Level (1);
		Do ("enter", "Character", "plow");
		Assert.True (Shown ("BoardButton"));
		Do ("exit", "Character", "plow");
		Assert.False (Shown ("BoardButton"));
		Do ("enter", "Character", "truck");
		Assert.Equal (3, PlayerPrefs.GetInt ("machine", 0));
		Do ("press", "Character", "selectbutton");
		Assert.True (Get<bl_MiniMapItem> ("Target1").enabled);
		Assert.True (Get<RCCCarControllerV2> ("truck").enabled && Get<RCCCarCameraConfig> ("truck").enabled);
		Assert.False (Shown ("CharacterCamera") || Shown ("Character") || Shown ("Joystick") || Shown ("BoardButton"));
		Assert.True (Shown ("MainCamera") && Shown ("CarControls") && Shown ("LeaveButton"));
		Assert.Equal ("truck", Get<VehicleCamera> ("MainCamera").target.gameObject.name);
		Assert.Equal ("truck", Get<bl_MiniMap> ("MiniMap").m_Target.name);
		// The truck is moved first so the leave spot can be checked: the character lands two units
		// along x from (5, 0, 5).
		O ("truck").transform.position = new Vector3 (5, 0, 5);
		Do ("press", "Character", "selectbutton2");
		Assert.False (Get<RCCCarControllerV2> ("truck").enabled || Get<RCCCarCameraConfig> ("truck").enabled);
		Assert.True (Shown ("CharacterCamera") && Shown ("Character") && Shown ("Joystick") && Shown ("BoardButton"));
		Assert.False (Shown ("MainCamera") || Shown ("CarControls") || Shown ("LeaveButton"));
		Assert.Equal ("(7.00, 0.00, 5.00)", O ("Character").transform.position.ToString ());
	}

	/// <summary>
	/// Each level expects its own machine at the check zone. The plow frees its snow by making that
	/// body non-kinematic, while the truck on level 2 and the excavator on level 6 bring up the
	/// parking spot.
	/// </summary>
	[Fact]
	public void MachineCheckFreesSnowOrShowsParking ()
	{
		Level (1);
		Board ("plow");
		Do ("enter", "plow", "CheckZone");
		Assert.False (Get<Rigidbody> ("PlowSnow").isKinematic);
		Level (2);
		Board ("truck");
		Do ("enter", "truck", "CheckZone");
		Assert.True (Shown ("ParkingSpot"));
		Assert.False (Shown ("Warning"));
		Level (6);
		Board ("exc");
		Do ("enter", "exc", "CheckZone");
		Assert.True (Shown ("ParkingSpot"));
	}

	/// <summary>
	/// The arm turns one degree per frame from 0. It reads 1 right after the slider moves and 40
	/// after 39 more frames, then holds at 40 with the sound stopped.
	/// </summary>
	[Fact]
	public void ExcavatorArmTurnsWithinItsLimits ()
	{
		AtExcavatorParking ();
		Do ("press", "ExcavatorControls", "SelectPart", "Arm");
		Do ("slider", "ArmSlider", "1");
		Assert.Equal (1, O ("Arm").transform.localEulerAngles.x, 3);
		Assert.True (Shown ("ExcSound"));
		Frames (39);
		Assert.Equal (40, O ("Arm").transform.localEulerAngles.x, 3);
		Assert.True (Shown ("ExcSound"));
		Frames (1);
		Assert.Equal (40, O ("Arm").transform.localEulerAngles.x, 3);
		Assert.False (Shown ("ExcSound"));
		Assert.Equal (0, O ("Elbow").transform.localEulerAngles.x);
		// Lowering the hand goes below 0, which reads down from 360 because angles wrap into
		// 0..360. Exc_Down turns true only on the 29th frame, at 330, and clears as soon as the
		// slider moves back up.
		Do ("press", "ExcavatorControls", "SelectPart", "Hand");
		Do ("slider", "HandSlider", "0");
		Frames (28);
		Assert.False (GameManager.Instance.Exc_Down);
		Frames (1);
		Assert.Equal (330, O ("Hand").transform.localEulerAngles.x, 3);
		Assert.True (GameManager.Instance.Exc_Down);
		Do ("slider", "HandSlider", "1");
		Assert.False (GameManager.Instance.Exc_Down);
		// With time stopped, a single frame is enough to turn the sound off.
		Time.timeScale = 0;
		Frames (1);
		Assert.False (Shown ("ExcSound"));
	}

	/// <summary>
	/// The bucket picks up a load at the snow pile. Over the finish point, the load drops on the
	/// 30th frame after the hand starts down and becomes snow particles, which are gone 2.6 seconds
	/// later.
	/// </summary>
	[Fact]
	public void DiggingAndDumping ()
	{
		AtExcavatorParking ();
		Do ("enter", "Bucket", "SnowPile");
		Assert.True (Shown ("Load"));
		Do ("enter", "Bucket", "FinishPoint");
		Do ("press", "ExcavatorControls", "SelectPart", "Hand");
		Do ("slider", "HandSlider", "0");
		Frames (29);
		Assert.True (Shown ("Load"));
		Assert.False (Shown ("SnowParticle"));
		Frames (1);
		Assert.False (Shown ("Load"));
		Assert.True (Shown ("SnowParticle"));
		Do ("wait", "2.6");
		Assert.False (Shown ("SnowParticle"));
		Assert.Equal (-1, GameManager.Instance.Objectives);
	}

	/// <summary>
	/// Parking at P3 snaps the excavator to a fixed spot facing 90 degrees, freezes its body and
	/// swaps the driving controls for the excavator ones. Loading into the truck dummy swaps the
	/// excavator for the real truck, which takes the camera, minimap and controls. The load is
	/// detached from any parent and the level's minimap target is hidden.
	/// </summary>
	[Fact]
	public void ExcavatorParksAndHandsOverToTheTruck ()
	{
		AtExcavatorParking ();
		Assert.Equal ("(456.02, 231.85, -34.04)", O ("exc").transform.localPosition.ToString ());
		Assert.Equal (90, O ("exc").transform.eulerAngles.y);
		Assert.Equal (RigidbodyConstraints.FreezeAll, Get<Rigidbody> ("exc").constraints);
		Assert.True (Shown ("ExcavatorControls"));
		Assert.False (Shown ("CarControls") || Shown ("LeaveButton"));
		Do ("enter", "Bucket", "SnowPile");
		Do ("enter", "Bucket", "TruckDummy3");
		Assert.True (Shown ("truck") && Shown ("TruckLoad") && Shown ("ExcDummy3") && Shown ("CarControls") && Shown ("p3"));
		Assert.Null (O ("TruckLoad").transform.parent);
		Assert.False (Get<bl_MiniMapItem> ("Target3").enabled);
		Assert.False (Shown ("TruckDummy3") || Shown ("ExcavatorControls") || Shown ("exc"));
		Assert.True (Get<RCCCarControllerV2> ("truck").enabled && Get<RCCCarCameraConfig> ("truck").enabled);
		Assert.Equal ("truck", Get<VehicleCamera> ("MainCamera").target.gameObject.name);
		Assert.Equal ("truck", Get<bl_MiniMap> ("MiniMap").m_Target.name);
	}

	/// <summary>
	/// Level 2 runs the same door and bed steps as level 4, but only level 4 dumps the snow.
	/// </summary>
	[Fact]
	public void TruckDoorAndBedDumpOnLevel4 ()
	{
		Assert.True (DumpsAtLevel (4));
		Assert.False (DumpsAtLevel (2));
	}

	/// <summary>
	/// Snow from the truck reaching P45 and hitting the road does not fail the level. The second
	/// truck takes over between 2.9 and 3.1 seconds later, and its snow reaching P2 completes the
	/// level.
	/// </summary>
	[Fact]
	public void SnowDeliveredAtP45ThenTruck2 ()
	{
		Level (2);
		Board ("truck");
		Do ("enter", "truck", "Parking");
		Do ("enter", "TruckSnow", "P45");
		Do ("hit", "TruckSnow", "Road");
		Assert.False (Shown ("FailedPanel"));
		Do ("wait", "2.9");
		Assert.False (Shown ("truck2"));
		Do ("wait", "0.2");
		Assert.True (Shown ("truck2") && Shown ("CarControls") && Shown ("RoadSnow") && Shown ("NextStop"));
		Assert.False (Shown ("truck") || Shown ("TruckControls") || Shown ("DoorButton"));
		Assert.Equal ("truck2", Get<VehicleCamera> ("MainCamera").target.gameObject.name);
		Assert.Equal ("truck2", Get<bl_MiniMap> ("MiniMap").m_Target.name);
		Do ("enter", "Truck2Snow", "P2");
		Assert.True (Shown ("CompletePanel"));
	}

	/// <summary>
	/// Completing level 2 raises LevelUnlock to 3, which survives a restart; failing level 5 when
	/// its snow hits the road leaves it at 3.
	/// </summary>
	[Fact]
	public void LevelEndUnlocksOnlyOnCompletion ()
	{
		Level (2);
		Do ("enter", "truck", "P21");
		Assert.True (Shown ("CompletePanel"));
		Restart ();
		Assert.Equal (3, Preferences.Instance.LevelUnlock);
		Level (5);
		Do ("hit", "TruckSnow", "Road");
		Assert.True (Shown ("FailedPanel"));
		Assert.False (Shown ("CompletePanel"));
		Assert.Equal (3, Preferences.Instance.LevelUnlock);
	}

	/// <summary>
	/// Each panel needs its own tap, and time runs while its wait lasts. After the wait the next
	/// panel shows with time stopped again; after the last panel time keeps running and the
	/// tutorial ends.
	/// </summary>
	[Fact]
	public void TutorialPanelsInTurn ()
	{
		Level (1);
		Assert.False (Shown ("TutorialEnd"));
		string[] panels = { "MainPanel", "RacePanel", "LeftPanel", "RightPanel", "BackPanel" };
		string[] waits = { "1", "5", "5", "5", "3" };
		for (int i = 0; i < panels.Length; i++)
		{
			Assert.True (Shown (panels[i]));
			Do ("press", "Tutorial", panels[i]);
			Assert.False (Shown (panels[i]));
			Assert.Equal (1, Time.timeScale);
			Do ("wait", waits[i]);
			if (i < 4)
				Assert.True (Shown (panels[i + 1]));
			Assert.Equal (i < 4 ? 0 : 1, Time.timeScale);
		}
		Assert.True (Shown ("TutorialEnd"));
	}

	/// <summary>
	/// A walker always faces along one of the four axes. Facing 0 at (100, 0, 0), one frame moves
	/// it 0.1 along z and turns it a quarter to either side, and the next frame keeps that heading.
	/// Hitting the plow removes it and leaves a single WalkerHit clone where it stood.
	/// </summary>
	[Fact]
	public void WalkersTurnAtObstaclesAndFallWhenHit ()
	{
		Level (1);
		Assert.Contains (O ("Walker").transform.eulerAngles.y, new float[] { 0, 90, 180, 270 });
		O ("Walker").transform.eulerAngles = new Vector3 (0, 0, 0);
		O ("Walker").transform.position = new Vector3 (100, 0, 0);
		Frames (1);
		Assert.Equal (0.1, O ("Walker").transform.position.z, 4);
		Assert.Contains (O ("Walker").transform.eulerAngles.y, new float[] { 90, 270 });
		float heading = O ("Walker").transform.eulerAngles.y;
		Frames (1);
		Assert.Equal (heading, O ("Walker").transform.eulerAngles.y);
		Vector3 at = O ("Walker").transform.position;
		Do ("enter", "Walker", "plow");
		Assert.DoesNotContain (Engine.objects, o => o.name == "Walker");
		Assert.Equal (at.ToString (), O ("WalkerHit(Clone)").transform.position.ToString ());
		Assert.Single (Engine.objects, o => o.name == "WalkerHit(Clone)");
	}

	/// <summary>
	/// Entering and leaving the button's center plays scaleup and scaledown on that button's own
	/// animator.
	/// </summary>
	[Fact]
	public void ButtonsScaleAroundTheCenter ()
	{
		Do ("press", "MainMenu", "Play");
		Do ("enter", "LevelButton2", "center");
		Assert.Equal ("scaleup", Get<Animator> ("LevelButton2").played);
		Do ("exit", "LevelButton2", "center");
		Assert.Equal ("scaledown", Get<Animator> ("LevelButton2").played);
	}

	/// <summary>
	/// While the button is held, both renderers' offsets follow Time.time times 0.5 on each axis,
	/// which is 0.5 at one second. Three frames after release, the offset has not moved.
	/// </summary>
	[Fact]
	public void TextureScrollsWhileHeld ()
	{
		Level (1);
		Do ("press", "Scroll1", "Down", "1");
		Vector2 offset = Get<Renderer> ("Scroll1").material.mainTextureOffset;
		Assert.Equal (Time.time * 0.5f, offset.x, 4);
		Assert.Equal (Time.time * 0.5f, offset.y, 4);
		Assert.Equal (Time.time * 0.5f, Get<Renderer> ("Scroll2").material.mainTextureOffset.x, 4);
		Do ("press", "Scroll1", "Up");
		Frames (3);
		Assert.Equal (offset.x, Get<Renderer> ("Scroll1").material.mainTextureOffset.x);
	}

	/// <summary>
	/// The first resume is logged as the game's start, and a second resume right after another logs
	/// nothing. The four events must come in exactly this order.
	/// </summary>
	[Fact]
	public void AnalyticsEvents ()
	{
		Do ("resume");
		Do ("pause");
		Do ("resume");
		Do ("resume");
		Do ("quit");
		string[] events = output.ToString ().Split ('\n').Where (l => l.StartsWith ("analytics: ")).ToArray ();
		Assert.Equal (new[] { "analytics: Start GameStart", "analytics: Complete GamePaused", "analytics: Start GameResume", "analytics: Complete GameQuit" }, events);
	}

	/// <summary>
	/// The editor flag alone picks the client: DummyClient in the editor, NativeClient otherwise.
	/// </summary>
	[Fact]
	public void PlayGamesClientForEditorAndDevice ()
	{
		Application.isEditor = true;
		Assert.IsType<DummyClient> (PlayGamesClientFactory.GetPlatformPlayGamesClient (new PlayGamesClientConfiguration ()));
		Application.isEditor = false;
		Assert.IsType<NativeClient> (PlayGamesClientFactory.GetPlatformPlayGamesClient (new PlayGamesClientConfiguration ()));
	}

	/// <summary>
	/// The stored block must inflate back to "hello" through DeflateStream, which checks the five
	/// leading bytes asserted here.
	/// </summary>
	[Fact]
	public void StoredBlockInflatesBack ()
	{
		byte[] hello = Encoding.ASCII.GetBytes ("hello"), block = new byte[64];
		OutputBuffer output = new OutputBuffer ();
		output.UpdateBuffer (block);
		new CopyEncoder ().GetBlock (new DeflateInput { Buffer = hello, Count = 5 }, output, true);
		Assert.Equal (new byte[] { 1, 5, 0, 0xFA, 0xFF }, block.Take (5));
		MemoryStream inflated = new MemoryStream ();
		new DeflateStream (new MemoryStream (block, 0, output.BytesWritten), CompressionMode.Decompress).CopyTo (inflated);
		Assert.Equal ("hello", Encoding.ASCII.GetString (inflated.ToArray ()));

		// There are 20 bytes of room and 100 of input. Five bytes of each block come before its
		// data, so only 15 input bytes fit; the input advances to index 15, leaving 85 for the
		// next call.
		DeflateInput big = new DeflateInput { Buffer = new byte[100], Count = 100 };
		output.UpdateBuffer (new byte[20]);
		new CopyEncoder ().GetBlock (big, output, false);
		Assert.Equal (20, output.BytesWritten);
		Assert.Equal (15, big.StartIndex);
		Assert.Equal (85, big.Count);
	}

	// Level 3, excavator boarded and parked at P3.
	static void AtExcavatorParking ()
	{
		Level (3);
		Board ("exc");
		Do ("enter", "exc", "P3");
	}

	// Door lowered to DoorDown, then the bed tilted: whether the snow was dumped.
	static bool DumpsAtLevel (int level)
	{
		// Restarting first makes the second call start with a new GameManager, not the one left by
		// the first call.
		Restart ();
		Level (level);
		Do ("enter", "truck", "Parking");
		// Parking freezes the truck and swaps the driving controls for the door and bed controls.
		Assert.Equal (RigidbodyConstraints.FreezeAll, Get<Rigidbody> ("truck").constraints);
		Assert.True (Shown ("TruckControls"));
		Assert.False (Shown ("CarControls"));
		Do ("press", "TruckControls", "SelectPart", "Door");
		// The door reads 290 after 69 frames, yet DoorDown turns true only on the 70th.
		Do ("slider", "DoorSlider", "1");
		Frames (69);
		Assert.Equal (290, O ("Door").transform.localEulerAngles.x, 3);
		Assert.False (GameManager.Instance.DoorDown);
		Frames (1);
		Assert.True (GameManager.Instance.DoorDown);
		Do ("press", "TruckControls", "SelectPart", "Trailer");
		// The bed slider at 0 tilts the bed by 0.3 degrees at once, which reads 359.7 after
		// wrapping. The snow is still aboard after 116 frames and has either dumped or stayed
		// within 3 more.
		Do ("slider", "TrailerSlider", "0");
		Assert.Equal (359.7, O ("Trailer").transform.localEulerAngles.x, 3);
		Frames (116);
		Assert.True (Shown ("TruckSnow"));
		Frames (3);
		return Shown ("DumpedSnow") && !Shown ("TruckSnow");
	}
}
