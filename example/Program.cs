// The host's part: builds a level scene in code (the objects and components a scene file would
// hold, with their inspector values), runs frames on the engine stand-in, feeds the device's input
// and prints what the game does. Usage: dotnet run --project example -- windows|ios|android|desktop
using System;
using System.IO;
using System.Linq;
using OldFingerGestures;
using RenderHeads.Media.AVProMovieCapture;
using TordeRel;
using TordeRel.Replay;
using TordeRel.Replay.TordeRelReplay;
using TordeRel.VideoSharing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// BuildScene fills these; LoadScene is given it as the scene builder, so Step and Feed, which
	/// read them, must run after the scene is built.
	/// </summary>
	static LevelStateMachine level;
	static CameraMover[] movers;
	static Renderer buildGrid;
	static Transform vehicle;
	static ViewCamera viewCamera;

	/// <summary>
	/// Exits with 2 on a bad argument and 0 otherwise, after building, camera input, driving,
	/// returning to Build and sharing.
	/// </summary>
	static int Main(string[] args)
	{
		(string name, RuntimePlatform runtimePlatform)[] platforms = { ("windows", RuntimePlatform.WindowsPlayer), ("ios", RuntimePlatform.IPhonePlayer), ("android", RuntimePlatform.Android), ("desktop", RuntimePlatform.LinuxPlayer) };
		// With other than exactly one argument, or a name that matches no entry, FirstOrDefault
		// gives the default tuple, whose null name the next check catches.
		var platform = platforms.FirstOrDefault(p => args.Length == 1 && p.name == args[0]);
		if (platform.name == null)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- windows|ios|android|desktop");
			return 2;
		}

		Host.platform = platform.runtimePlatform;
		// Each run gets a fresh temporary folder as its persistent data path, so nothing saved by
		// an earlier run is found.
		Host.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
		Screen.SetResolution(1280, 720, true);
		NativePlugin.hostAVIVideoCodecs = new[] { "Microsoft Windows Media Video 9" };
		Console.WriteLine("Platform: " + platform.runtimePlatform);
		// The Android player has turned automatic video recording off, so Share films the replay.
		if (platform.name == "android")
			PlayerPrefs.SetInt("AutomaticVideoRecording", 0);

		Host.LoadScene("Canyon_03", () => BuildScene(platform.name));
		Host.Frame();

		Step("Build", LevelState.Build);
		Feed(platform.runtimePlatform == RuntimePlatform.IPhonePlayer || platform.runtimePlatform == RuntimePlatform.Android);

		Step("Drive", LevelState.Drive);
		// Single throws unless exactly one component implements IVideoSharer; BuildScene's
		// platform switch adds exactly one.
		var sharer = (IVideoSharer)UnityEngine.Object.FindObjectsOfType(typeof(IVideoSharer)).Single();
		Console.WriteLine("Video sharer " + sharer.GetType().Name + " recording the run: " + sharer.isRecording);
		var scoring = UnityEngine.Object.FindObjectOfType<Scoring>();
		// Each frame moves the vehicle 0.3 left and 0.1 up, then 0.1 down from frame 60 on, so it
		// ends at (-46, 2, 0). The backflip is added just past the peak of y = 8.
		for (int frame = 0; frame < 120; frame++)
		{
			vehicle.position += new Vector3(-0.3f, frame < 60 ? 0.1f : -0.1f, 0);
			if (frame == 60)
				scoring.Add(new Backflip { score = 250 });
			Host.Frame();
		}
		scoring.Add(new AirTime { score = 120, time = 1, exactTime = 1.2f });

		var videoSharing = UnityEngine.Object.FindObjectOfType<VideoSharing>();
		// Leaving Drive for Build runs ReplayRecording's stop action, so the replay read next is
		// no longer being sampled.
		Step("Build", LevelState.Build);
		var replay = UnityEngine.Object.FindObjectOfType<ReplayPlayer>().replay;
		var track = replay.gameObjectTracks[0];
		Console.WriteLine("Replay recorded: " + replay.gameObjectTracks.Count + " track, keys " + track.firstKey.ToString("F2") + " to " + track.lastKey.ToString("F2") + " s, "
			+ track.transform.positionKeyframes.Count + " position keyframes");
		Console.WriteLine((sharer.hasRecording ? "Recording stopped after " + videoSharing.recordingDuration.ToString("F2") + " s" : "The run was not recorded")
			+ "; the sharer has a video: " + sharer.hasRecording + "; score " + scoring.totalScore);

		Console.WriteLine("== Share");
		// Share is asked for first; the platform's own dialog steps follow after a tenth of a
		// second of frames.
		videoSharing.Share();
		Host.Run(0.1f);
		Share(platform.name);
		return 0;
	}

	/// <summary>
	/// Builds in code what the scene would hold: the camera, a level object with the level-wide
	/// components, markers, two grounded joints, the build grid, the tracked vehicle, the camera
	/// rig and one sharer per platform.
	/// </summary>
	static void BuildScene(string platform)
	{
		var cameraObject = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		cameraObject.transform.position = new Vector3(-20, 5, 40);
		cameraObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		viewCamera = cameraObject.AddComponent<ViewCamera>();

		var levelObject = new GameObject("Level", typeof(LevelStateMachine), typeof(BridgeController), typeof(JointMover), typeof(FrameRate),
			typeof(FingerGesturesInputMask), typeof(FingerGestures), typeof(Cheat), typeof(JointsPinner), typeof(EditModeObjectVisibility),
			typeof(DriveModeRun), typeof(Scoring), typeof(Options), typeof(StuntsTracker), typeof(BridgeConstructorApplication),
			typeof(ReplayPlayer), typeof(ReplaySavegameStorage), typeof(ReplaySavegameLoader));
		level = levelObject.GetComponent<LevelStateMachine>();
		var binding = levelObject.AddComponent<LevelBinding>();
		binding.levelPackageIndex = 2;
		binding.levelIndex = 3;

		new GameObject("LevelTop").transform.position = new Vector3(0, 30, 0);
		new GameObject("LevelBottom").transform.position = new Vector3(0, -10, 0);
		new GameObject("Vehicles", typeof(Vehicles)).transform.position = new Vector3(-10, 2, 0);
		new GameObject("Checkpoints", typeof(Checkpoints));
		new GameObject("Checkpoint", typeof(Checkpoint)).transform.position = new Vector3(-60, 0, 0);
		foreach (var x in new[] { -20f, -40f })
		{
			var joint = new GameObject("Joint", typeof(BridgeJoint));
			joint.transform.position = new Vector3(x, 0, 0);
			// grounded is set by field name through Host.SetField, not through a public member.
			Host.SetField(joint.GetComponent<BridgeJoint>(), "grounded", true);
			joint.AddComponent<JointHandleScaler>();
		}
		// Step prints this Renderer's enabled flag as whether edit-mode objects are shown.
		var grid = new GameObject("BuildGrid", typeof(Renderer)) { tag = "HideInSimulation" };
		buildGrid = grid.GetComponent<Renderer>();

		// An empty object that Main moves by hand, starting at the Vehicles marker's position,
		// (-10, 2, 0).
		vehicle = new GameObject("Vehicle").transform;
		vehicle.position = new Vector3(-10, 2, 0);
		levelObject.AddComponent<ReplayRecording>().trackedObjects.Add(vehicle.gameObject);

		// Three movers share one rig; Step expects exactly one of them to report isEnabled after
		// each state change.
		var cameraRig = new GameObject("CameraMovement", typeof(BuildCameraMover), typeof(DriveCameraMover), typeof(ReplayCameraMover));
		movers = cameraRig.GetComponents<CameraMover>();
		cameraRig.AddComponent<CameraMovement>();

		new GameObject("LevelStartAd", typeof(LevelStartInterstitialAd));
		new GameObject("GameCenterButton", typeof(IsIosGamersNetworkVisibility));

		// One sharer per platform. Windows also gets both capture components, added disabled, and
		// an inactive dialog holding the two buttons that Share clicks.
		switch (platform)
		{
			case "windows":
				levelObject.AddComponent<WindowsVideoSharer>();
				cameraObject.AddComponent<CaptureFromCamera>().enabled = false;
				cameraObject.AddComponent<UnityAudioCapture>().enabled = false;
				cameraObject.AddComponent<AVProMovieCaptureVideoSharerProvider>();
				var layers = new GameObject("Layers", typeof(LayerManager));
				var windowsLayer = new GameObject("Windows");
				windowsLayer.transform.SetParent(layers.transform);
				new GameObject("Closed").transform.SetParent(windowsLayer.transform);
				var dialog = new GameObject("WindowsOpenExplorerDialog");
				dialog.transform.SetParent(windowsLayer.transform);
				// The dialog starts inactive. GameObject.Find returns active objects only, so
				// Share finding it shows that something activated it.
				dialog.SetActive(false);
				new GameObject("OpenExplorerButton", typeof(WindowsOpenExplorerButton)).transform.SetParent(dialog.transform);
				new GameObject("UploadButton", typeof(UploadToGfyCat)).transform.SetParent(dialog.transform);
				break;
			case "ios":
				new GameObject("ReplayKit", typeof(UnityReplayKit));
				levelObject.AddComponent<ReplayKitVideoSharer>();
				break;
			case "android":
				levelObject.AddComponent<DummyVideoSharer>();
				break;
			default:
				// Any other name, here desktop, gets DisabledVideoSharer; Share's desktop branch
				// expects nothing to happen.
				levelObject.AddComponent<DisabledVideoSharer>();
				break;
		}
		levelObject.AddComponent<VideoSharing>();
	}

	/// <summary>Moves the level into a state, runs a frame and prints what changed.</summary>
	static void Step(string title, LevelState state)
	{
		Console.WriteLine("== " + title);
		// Two frames run before the printout, so it shows components after they have reacted to
		// the new state.
		level.ChangeState(state);
		Host.Frame();
		Host.Frame();
		Console.WriteLine("Camera mover: " + movers.Single(m => m.isEnabled).GetType().Name
			+ "; edit-mode objects shown: " + buildGrid.enabled
			+ "; camera at " + viewCamera.transform.position);
	}

	/// <summary>Pans and zooms the build camera as the player would: two fingers on touch devices, the mouse wheel elsewhere.</summary>
	static void Feed(bool isTouch)
	{
		if (isTouch)
		{
			// Two fingers 100 pixels apart move left together 20 pixels a frame for ten frames, a
			// drag without a pinch. The phase is Began on the first frame, then Moved.
			for (int frame = 0; frame < 10; frame++)
			{
				Host.touches = new[]
				{
					new Touch { fingerId = 0, position = new Vector2(600 - frame * 20, 650), deltaPosition = new Vector2(-20, 0), phase = frame == 0 ? TouchPhase.Began : TouchPhase.Moved },
					new Touch { fingerId = 1, position = new Vector2(700 - frame * 20, 650), deltaPosition = new Vector2(-20, 0), phase = frame == 0 ? TouchPhase.Began : TouchPhase.Moved },
				};
				Host.Frame();
			}
			Host.touches = new Touch[0];
			Console.WriteLine("Two-finger drag: camera at " + viewCamera.transform.position);
		}
		else
		{
			// An upward wheel delta of 2, left in place for the two frames before the zoom is
			// read.
			Host.mouseScrollDelta = new Vector2(0, 2);
			Host.Frame();
			Host.Frame();
			Console.WriteLine("Mouse wheel: camera at " + viewCamera.transform.position + ", zoom " + viewCamera.planeSpaceZoom.ToString("F1"));
		}
		Host.Run(0.5f);
	}

	/// <summary>What the player does with each platform's sharing interface.</summary>
	static void Share(string platform)
	{
		switch (platform)
		{
			case "windows":
				var dialog = GameObject.Find("WindowsOpenExplorerDialog");
				Console.WriteLine("Explorer dialog shown: " + (dialog != null));
				Click<WindowsOpenExplorerButton>();
				// The endpoint is created over a Bucket folder under the persistent data path, and
				// the using block disposes it once the wait is over.
				using (var bucket = new S3.FormUploadEndpoint(Path.Combine(Application.persistentDataPath, "Bucket")))
				{
					// Pairs the upload host with the endpoint's address, in the form host=address,
					// before the upload button is clicked.
					Environment.SetEnvironmentVariable("WWW_ADDRESS_MAP", "https://gifaffe.s3.amazonaws.com=" + bucket.address);
					bool isAnswered = false;
					// Any log message at all counts as the answer and ends the wait below.
					Application.logMessageReceived += (message, stackTrace, type) => isAnswered = true;
					Click<UploadToGfyCat>();
					// At most 1000 frames with 5 ms of real sleep each, so the wait is bounded
					// near 5 s plus frame time.
					for (int frame = 0; frame < 1000 && !isAnswered; frame++)
					{
						Host.Frame();
						System.Threading.Thread.Sleep(5);
					}
					Host.Run(0.1f);
				}
				break;
			case "android":
				var player = UnityEngine.Object.FindObjectOfType<ReplayPlayer>();
				// The first child under the level instance parent is read as the replayed vehicle.
				var instance = ReplayInstanceParents.levelInstanceParent.transform.GetChild(0);
				Console.WriteLine("Filming the replay: " + player.isPlaying + "; its vehicle at " + instance.position);
				// One second, then two more: three seconds of frames pass between the first and
				// last printout.
				Host.Run(1);
				Console.WriteLine("One second later: vehicle at " + instance.position);
				Host.Run(2);
				Console.WriteLine("Replay ended: " + !player.isPlaying + "; vehicle at " + instance.position + ", where the run ended");
				Console.WriteLine("Sharing dialog: " + string.Join(", ", Host.guiControls));
				Host.ClickGui("Share");
				Host.Frame();
				break;
			case "desktop":
				Console.WriteLine("No video on this platform: Share did nothing.");
				break;
		}
		Host.Run(0.1f);
	}

	static void Click<T>() where T : Component
	{
		// The Button sits on the same object as the T component; PointerEventData gets no event
		// system.
		var button = UnityEngine.Object.FindObjectOfType<T>().GetComponent<Button>();
		Console.WriteLine("Click: " + button.name);
		button.OnPointerClick(new PointerEventData(null));
	}
}
