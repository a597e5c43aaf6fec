/*
 * Button that converts the Windows video sharer's latest capture file to a GIF by running a
 * bundled ffmpeg executable in a hidden window. The ffmpeg command line comes from the chosen
 * quality and an optional time limit, and the output goes into a Gif folder beside the capture.
 * When ffmpeg exits, Explorer opens with the new file selected. The browser is sent to an upload
 * page right after ffmpeg launches, without waiting for the conversion.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using TordeRel;
using File = TordeRel.WrappedSystemIO.File;

public class WindowsConvertGif : CSButton
{
	public enum Quality { Low, Mid, High }
	public Quality quality=Quality.Mid;
	WindowsVideoSharer windowsVideoSharer;

	public AnimationCurve fileSizeInTime;
	public Text fileSizeText;

	protected override IEnumerable AwakeEx ()
	{
		yield return InitializationBehaviour.WaitAll(base.AwakeEx(),
				GetService(out windowsVideoSharer));
	}

	protected override void OnClicked()
	{
		callFFMPEG (-1);
	}

	/// <summary>
	/// A time of -1 means the whole video; any other value is passed to ffmpeg as -t, limiting the
	/// input in seconds, and is added to the output name. A click always passes -1.
	/// </summary>
	void callFFMPEG(int time=-1)
	{
		StringBuilder argumentsInput = new StringBuilder ();
		argumentsInput.Append ("-loglevel -8 "); //hide ffmpeg output
		if (time != -1)
		{
			argumentsInput.Append ("-t " + time + " ");
		}
		argumentsInput.Append ("-y -i \"");
		argumentsInput.Append (windowsVideoSharer.replayPath);
		// Low is 10 fps at 320 px wide, Mid 10 fps at 640, High 30 fps at 640; a height of -1
		// keeps the aspect ratio. Each case string also closes the quote around the input path, so
		// a new Quality value needs its own case.
		switch (quality) {
		case Quality.Low:
			argumentsInput.Append ("\" -vf fps=10,scale=320:-1 ");
			break;
		case Quality.Mid:
			argumentsInput.Append ("\" -vf fps=10,scale=640:-1 ");
			break;
		case Quality.High:
			argumentsInput.Append ("\" -vf fps=30,scale=640:-1 ");
			break;
		}

		StringBuilder argumentsOutput = new StringBuilder ();
		// Everything up to the last forward slash is kept, so replayPath must use '/' separators;
		// for example ".../Replays/a.avi" gives ".../Replays/Gif/". A path with no '/' makes
		// Substring throw.
		string gifFolder = windowsVideoSharer.replayPath.Substring(0, windowsVideoSharer.replayPath.LastIndexOf ('/')) + "/Gif/";
		if (!System.IO.Directory.Exists (gifFolder))
		{
			System.IO.Directory.CreateDirectory (gifFolder);
		}
		argumentsOutput.Append ("\"" + gifFolder);
		argumentsOutput.Append (System.IO.Path.GetFileNameWithoutExtension(windowsVideoSharer.replayPath));

		// Example: a capture named "Run.avi" at Mid with a time of 5 gives "Run_mid_5.gif".
		switch (quality) {
		case Quality.Low:
			argumentsOutput.Append ("_low");
			if (time != -1) {
				argumentsOutput.Append ("_" + time);
			}
			break;
		case Quality.Mid:
			argumentsOutput.Append ("_mid");
			if (time != -1) {
				argumentsOutput.Append ("_" + time);
			}
			break;
		case Quality.High:
			argumentsOutput.Append ("_high");
			if (time != -1) {
				argumentsOutput.Append ("_" + time);
			}
			break;
		}
		argumentsOutput.Append (".gif\"");
		argumentsInput.Append (argumentsOutput.ToString ());
		// Explorer needs backslashes; the path keeps the quotes it got from argumentsOutput.
		string explorerArguments = "/select," + argumentsOutput.ToString().Replace("/","\\");
		Process ffmpegProcess = new Process();
		ProcessStartInfo startInfo = new ProcessStartInfo();

		startInfo.WindowStyle = ProcessWindowStyle.Hidden;
		startInfo.FileName = ".\\ffmpeg.exe";
		startInfo.Arguments = argumentsInput.ToString ();
		UnityEngine.Debug.Log(startInfo.Arguments);
		ffmpegProcess.StartInfo = startInfo;
		// Exited is raised only with EnableRaisingEvents set; the handler opens Explorer at the
		// GIF and disposes both processes.
		ffmpegProcess.EnableRaisingEvents = true;
		ffmpegProcess.Exited += (sender, e) => {
			Process.Start ("explorer.exe", explorerArguments)?.Dispose ();
			ffmpegProcess.Dispose ();
		};
		ffmpegProcess.Start ();

		Application.OpenURL ("http://giphy.com/create/upload");
	}
}
