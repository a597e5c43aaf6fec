/*
 * Tests the Windows video sharer and its replay tools inside a level scene. xUnit builds a new
 * instance for each test, and the constructor resets process-wide state: host paths, environment
 * variables, PlayerPrefs and the host codec list. It also collects every Unity log message into
 * log, which the upload tests read. LoadLevel builds the scene and Record makes a one-second
 * replay. Click, Until and WaitForExplorer press buttons and poll the frame loop until a side
 * effect appears. Dispose unsubscribes from logging and deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using RenderHeads.Media.AVProMovieCapture;
using S3;
using TordeRel;
using TordeRel.VideoSharing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Windows sharer records the level through the capture plugin, and the replay tools
/// turn the replay into a GIF, show it in Explorer and upload it. The test is the host: it sets
/// persistentDataPath, puts stubs/ (Explorer) on PATH, links the game's .\ffmpeg.exe into the working
/// directory, and serves the bucket with the S3 replacement through WWW_ADDRESS_MAP.
/// </summary>
public class WindowsSharingTests : SceneTest, IDisposable
{
	/// <summary>
	/// Codec name that must appear among the host codecs for the platform to count as supported.
	/// </summary>
	const string Wmv9 = "Microsoft Windows Media Video 9";
	/// <summary>
	/// A fresh temp folder for each test instance; it serves as persistentDataPath and is removed
	/// in Dispose.
	/// </summary>
	readonly string data = Directory.CreateTempSubdirectory("WindowsSharing").FullName;
	readonly string explorerLog;
	/// <summary>
	/// Every message logged through Application during the test, in arrival order.
	/// </summary>
	readonly List<string> log = new List<string>();
	WindowsVideoSharer sharer;
	CaptureFromCamera capture;
	LayerManager layers;
	GameObject closed, explorerDialog;
	Component gifButton, explorerButton, uploadButton;

	public WindowsSharingTests()
	{
		Host.persistentDataPath = data;
		explorerLog = Path.Combine(data, "explorer.log");
		Environment.SetEnvironmentVariable("EXPLORER_LOG", explorerLog);
		string path = Environment.GetEnvironmentVariable("PATH");
		string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs"));
		// The prefix check keeps PATH from growing each time a new instance is constructed.
		if (!path.StartsWith(stubs + ":"))
			Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
		// The link points at the first ffmpeg found on PATH as it was read before the prefix was
		// added. First throws if no directory has one, and the link is only created when missing.
		string link = Path.Combine(Directory.GetCurrentDirectory(), ".\\ffmpeg.exe");
		if (!File.Exists(link))
			File.CreateSymbolicLink(link, path.Split(':').Select(d => Path.Combine(d, "ffmpeg")).First(File.Exists));
		// Cleared so that a preference set by one test, such as the real-time flag, does not carry
		// into the next.
		PlayerPrefs.DeleteAll();
		// The default list includes the Wmv9 name, so the sharer counts as supported unless a test
		// replaces the list.
		NativePlugin.hostAVIVideoCodecs = new[] { "Microsoft Video 1", Wmv9 };
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		// Unsubscribed first so that messages from later tests do not land in this instance's log.
		Application.logMessageReceived -= OnLog;
		Directory.Delete(data, true);
	}

	void OnLog(string message, string stackTrace, LogType type)
	{
		log.Add(message);
	}

	[Fact]
	public void SharerRecordsTheLevelToAnAviThroughTheProvidedCaptureAndShowsTheExplorerDialog()
	{
		// With a 1600×1200 screen, the capture's maximum size is asserted as 800×600, half in each
		// dimension.
		Screen.SetResolution(1600, 1200, true);
		LoadLevel();
		IVideoSharer videoSharer = sharer;
		int stops = 0;
		sharer.RecordingStopped += () => stops++;
		// LoadLevel leaves both captures disabled, so the sharer must have found and enabled them.
		Assert.Same(capture, sharer.capture);
		Assert.Same(layers, sharer.layerManager);
		Assert.Same(capture.GetComponent<UnityAudioCapture>(), capture._audioCapture);
		Assert.True(capture.enabled && capture._audioCapture.enabled);
		Assert.True(capture._isRealTime);
		Assert.Equal(new Vector2(800, 600), capture._maxVideoSize);
		Assert.True(videoSharer.isSupportedPlatform);

		// The time is read before recording so the date in the replay name can be matched; month
		// and day are unpadded.
		var now = DateTime.Now;
		videoSharer.StartRecording();
		Assert.True(videoSharer.isRecording);
		Assert.Equal(data + "/Replays/" + sharer.replayName, sharer.replayPath);
		Assert.Matches($"^BC_Stunts_Level03_{now.Year}-{now.Month}-{now.Day}_\\d+-\\d+-\\d+\\.avi$", sharer.replayName);
		// The .avi file exists as soon as recording starts.
		Assert.True(File.Exists(sharer.replayPath));
		Host.Run(2);
		videoSharer.StopRecording();
		// The second stop does nothing more: RecordingStopped fires only once.
		videoSharer.StopRecording();
		Assert.Equal(1, stops);
		Assert.True(videoSharer.isStopped && videoSharer.hasRecording);
		// Two seconds of run time give a replay length of 2.
		Assert.Equal(2u, sharer.getReplayLength());

		// Showing the interface switches the children under Windows: the explorer dialog turns on
		// and WindowsClosed turns off.
		videoSharer.ShowSharingInterface();
		Assert.True(explorerDialog.activeSelf);
		Assert.False(closed.activeSelf);
	}

	[Fact]
	public void CaptureIsNotRealTimeWhenThePreferenceIsOff()
	{
		// Set before loading, because the capture's real-time flag is fixed when the level loads.
		PlayerPrefs.SetInt("isRealtimeReplayRecordingEnabled", 0);
		LoadLevel();
		Assert.False(capture._isRealTime);
	}

	/// <summary>
	/// A codec name that only begins with the Wmv9 name does not count, and forceUnsupported
	/// overrides a present codec. With no codecs at all, forceSupported wins even when
	/// forceUnsupported is also set.
	/// </summary>
	[Theory]
	[InlineData("Microsoft Video 1|" + Wmv9 + " Screen", false, false, false)]
	[InlineData(Wmv9, false, true, false)]
	[InlineData("", true, true, true)]
	public void SupportNeedsTheWmv9CodecUnlessAForceFlagDecides(string codecs, bool forceSupported, bool forceUnsupported, bool supported)
	{
		// RemoveEmptyEntries turns the empty row into an empty codec list.
		NativePlugin.hostAVIVideoCodecs = codecs.Split('|', StringSplitOptions.RemoveEmptyEntries);
		Host.LoadScene("Level01", () =>
		{
			sharer = Add<WindowsVideoSharer>("VideoSharer");
			sharer.forceSupported = forceSupported;
			sharer.forceUnsupported = forceUnsupported;
		});
		Host.Frame();
		Assert.Equal(supported, ((IVideoSharer)sharer).isSupportedPlatform);
	}

	[Fact]
	public void GifButtonConvertsTheReplayIntoTheGifFolderThenOpensExplorerOnItAndTheUploadPage()
	{
		LoadLevel();
		Record();
		// ffmpeg overwrites the recorded file with a one-second 320×240 test pattern, so the
		// conversion has known input.
		var ffmpeg = Process.Start("ffmpeg", $"-loglevel error -y -f lavfi -i testsrc=duration=1:size=320x240:rate=10 \"{sharer.replayPath}\"");
		ffmpeg.WaitForExit();
		// Console output is captured so the OpenURL line can be read; the original writer is
		// restored even if the click throws.
		var stdout = Console.Out;
		var console = new StringWriter();
		Console.SetOut(console);
		try
		{
			Click(gifButton);
		}
		finally
		{
			Console.SetOut(stdout);
		}

		// The GIF goes to Replays/Gif under the replay's base name with a _mid suffix.
		string gif = data + "/Replays/Gif/" + Path.GetFileNameWithoutExtension(sharer.replayName) + "_mid.gif";
		Assert.Equal("explorer.exe: select " + gif, WaitForExplorer());
		byte[] bytes = File.ReadAllBytes(gif);
		// A GIF starts with a six-byte signature followed by the little-endian logical screen
		// width. Here that width is 640, twice the 320 source width.
		Assert.Equal("GIF89a", Encoding.ASCII.GetString(bytes, 0, 6));
		Assert.Equal(640, BitConverter.ToUInt16(bytes, 6));
		Assert.Contains("OpenURL: http://giphy.com/create/upload", console.ToString());
	}

	[Fact]
	public void ExplorerButtonOpensExplorerSelectingTheReplay()
	{
		LoadLevel();
		Record();
		Click(explorerButton);
		Assert.Equal("explorer.exe: select " + sharer.replayPath, WaitForExplorer());
	}

	[Fact]
	public void UploadButtonPostsTheReplayToTheBucketAndLogsTheResponseHeaders()
	{
		string bucketFolder = Path.Combine(data, "bucket");
		using var bucket = new FormUploadEndpoint(bucketFolder);
		// The address map redirects requests for the bucket host to the local endpoint.
		Environment.SetEnvironmentVariable("WWW_ADDRESS_MAP", "https://gifaffe.s3.amazonaws.com=" + bucket.address);
		LoadLevel();
		Record();
		Upload();

		// Single also checks that exactly one object was stored.
		string stored = Directory.GetFiles(bucketFolder).Single();
		string key = Path.GetFileName(stored);
		Assert.Matches("^[A-Za-z0-9]{5}$", key);
		Assert.Contains("uploading to GFYCAT done!", log);
		byte[] replay = File.ReadAllBytes(sharer.replayPath);
		Assert.Equal(replay, File.ReadAllBytes(stored));
		// The logged ETag is the quoted, lowercase hex MD5 of the uploaded bytes, and Location is
		// the endpoint address followed by the key.
		Assert.Contains("ETag: \"" + Convert.ToHexStringLower(MD5.HashData(replay)) + "\"", log);
		Assert.Contains("Location: " + bucket.address + key, log);
	}

	[Fact]
	public void UploadButtonLogsTheErrorWhenTheBucketCannotBeReached()
	{
		// Disposing the endpoint right away leaves an address that nothing listens on, so the
		// upload cannot connect.
		var bucket = new FormUploadEndpoint(Path.Combine(data, "bucket"));
		bucket.Dispose();
		Environment.SetEnvironmentVariable("WWW_ADDRESS_MAP", "https://gifaffe.s3.amazonaws.com=" + bucket.address);
		LoadLevel();
		Record();
		Upload();
		// The wait ends at the first new log line, which here has to be the connection error.
		Assert.Contains(log, l => l.Contains("Connection refused"));
		Assert.DoesNotContain("uploading to GFYCAT done!", log);
	}

	/// <summary>A level scene: the camera with the capture, the sharer, the UI layers and the replay tools.</summary>
	void LoadLevel()
	{
		Host.LoadScene("Level03_Canyon", () =>
		{
			var camera = new GameObject("Main Camera", typeof(Camera));
			capture = camera.AddComponent<CaptureFromCamera>();
			// Both captures start disabled so the first test can check that the sharer enables
			// them.
			capture.enabled = false;
			camera.AddComponent<UnityAudioCapture>().enabled = false;
			// The provider on the camera is how the sharer gets this capture, as the first test
			// asserts through sharer.capture.
			camera.AddComponent<AVProMovieCaptureVideoSharerProvider>();
			sharer = Add<WindowsVideoSharer>("VideoSharer");
			layers = Add<LayerManager>("Layers");
			var windows = new GameObject("Windows");
			windows.transform.SetParent(layers.transform);
			closed = new GameObject("WindowsClosed");
			closed.transform.SetParent(windows.transform);
			explorerDialog = new GameObject("WindowsOpenExplorerDialog");
			explorerDialog.transform.SetParent(windows.transform);
			// The dialog starts hidden; ShowSharingInterface has to show it.
			explorerDialog.SetActive(false);
			gifButton = Add<WindowsConvertGif>("ConvertGif");
			explorerButton = Add<WindowsOpenExplorerButton>("OpenExplorer");
			uploadButton = Add<UploadToGfyCat>("Upload");
		});
		// One frame lets the scene's components finish starting before any test uses them.
		Host.Frame();
	}

	void Record()
	{
		IVideoSharer videoSharer = sharer;
		videoSharer.StartRecording();
		// One second of run time gives a short replay for the tools to work on.
		Host.Run(1);
		videoSharer.StopRecording();
	}

	/// <summary>Clicks the upload button and runs frames until the upload logs its outcome.</summary>
	void Upload()
	{
		// Only messages logged after this count mark the upload's outcome.
		int logged = log.Count;
		Click(uploadButton);
		Until(() => log.Count > logged);
	}

	static void Click(Component button)
	{
		// Calls the Button's click handler directly, with an event that has no event system, so
		// each tool needs a Button on its own GameObject.
		button.GetComponent<Button>().OnPointerClick(new PointerEventData(null));
	}

	/// <summary>Runs frames until the condition holds (at most 30 s).</summary>
	static void Until(Func<bool> done)
	{
		// Each pass runs one frame and then sleeps 10 ms. On timeout it returns without failing,
		// and the caller's assertion reports the problem.
		for (var watch = Stopwatch.StartNew(); !done() && watch.Elapsed.TotalSeconds < 30; Thread.Sleep(10))
			Host.Frame();
	}

	string WaitForExplorer()
	{
		// A trailing newline marks a complete line. The text is returned with newlines trimmed,
		// and if the log never appeared, ReadAllText throws.
		Until(() => File.Exists(explorerLog) && File.ReadAllText(explorerLog).EndsWith("\n"));
		return File.ReadAllText(explorerLog).TrimEnd('\n');
	}
}
