/*
 * Button that opens Windows Explorer with the sharer's current capture file selected, turning its
 * forward slashes into backslashes and quoting the path for the /select switch.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Diagnostics;
using TordeRel;

public class WindowsOpenExplorerButton : CSButton {
	WindowsVideoSharer windowsVideoSharer;

	protected override IEnumerable AwakeEx ()
	{
		yield return InitializationBehaviour.WaitAll(base.AwakeEx(),
			GetService(out windowsVideoSharer));
	}

	protected override void OnClicked()
	{
		UnityEngine.Debug.Log ("Try to open: explorer.exe /select,\"" + windowsVideoSharer.replayPath.Replace ("/", "\\") + "\"");
		Process.Start ("explorer.exe","/select,\"" + windowsVideoSharer.replayPath.Replace("/","\\") + "\"");
	}
}
