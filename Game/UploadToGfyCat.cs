/*
 * Button that posts the Windows video sharer's latest capture file to a storage bucket endpoint as
 * a multipart form. The sharer supplies the file path and name, which are set only once its
 * StartRecording has run. A random string is sent as the object key. On failure the error is
 * printed; on success every response header is logged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Diagnostics;
using TordeRel;
using File = TordeRel.WrappedSystemIO.File;

public class UploadToGfyCat : CSButton
{
	WindowsVideoSharer windowsVideoSharer;

	WWW request;

	protected override IEnumerable AwakeEx ()
	{
		yield return InitializationBehaviour.WaitAll(base.AwakeEx(),
			GetService(out windowsVideoSharer));
	}

	protected override void OnClicked()
	{
		StartCoroutine (UploadAviToGfycat ());
	}

	IEnumerable UploadAviToGfycat ()
	{
		WWWForm form = new WWWForm();
		// A new random key per upload, so repeated uploads do not reuse an object name.
		form.AddField("key", CreateRandomString());
		form.AddField("acl", "private");
		form.AddField("AWSAccessKeyId", "YOUR_AWS_ACCESS_KEY_ID");
		// Pre-encoded upload policy sent unchanged; the endpoint checks the post against it
		// together with the signature field.
		form.AddField("policy","eyAiZXhwaXJhdGlvbiI6ICIyMDIwLTEyLTAxVDEyOjAwOjAwLjAwMFoiLAogICAgICAgICAgICAiY29uZGl0aW9ucyI6IFsKICAgICAgICAgICAgeyJidWNrZXQiOiAiZ2lmYWZmZSJ9LAogICAgICAgICAgICBbInN0YXJ0cy13aXRoIiwgIiRrZXkiLCAiIl0sCiAgICAgICAgICAgIHsiYWNsIjogInByaXZhdGUifSwKCSAgICB7InN1Y2Nlc3NfYWN0aW9uX3N0YXR1cyI6ICIyMDAifSwKICAgICAgICAgICAgWyJzdGFydHMtd2l0aCIsICIkQ29udGVudC1UeXBlIiwgIiJdLAogICAgICAgICAgICBbImNvbnRlbnQtbGVuZ3RoLXJhbmdlIiwgMCwgNTI0Mjg4MDAwXQogICAgICAgICAgICBdCiAgICAgICAgICB9");
		form.AddField("success_action_status",200);
		form.AddField("signature","YOUR_POLICY_SIGNATURE");
		form.AddField("Content-Type","image/gif");
		// The whole capture file is read into memory at once, so memory use grows with the
		// recording's length.
		form.AddBinaryData("file",File.ReadAllBytes(windowsVideoSharer.replayPath),windowsVideoSharer.replayName,"image/gif");
		request = new WWW("https://gifaffe.s3.amazonaws.com/",form);
		// Yielding the request suspends this routine until the post completes or fails.
		yield return request;
		if(!string.IsNullOrEmpty(request.error))
		{
			print(request.error);
		}
		else
		{
			UnityEngine.Debug.Log ("uploading to GFYCAT done!");
			foreach(System.Collections.Generic.KeyValuePair<string,string> header in request.responseHeaders)
			{
				UnityEngine.Debug.Log(header.Key +": " + header.Value);
			}
		}



	}

	/// <summary>
	/// Each character takes index floor(62 * r) for r in [0, 1), which covers 0 to 61; for example
	/// r = 0.5 gives index 31, the letter 'f'. Five characters give 62^5, about 916 million,
	/// possible keys.
	/// </summary>
	static string CreateRandomString()
	{
		// Builds a random string to upload always with a new filename
		System.Random random = new System.Random();
		char[] chars = new char[5];

		for(int i=0; i<chars.Length; i++)
		{
			chars[i] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789"[Convert.ToInt32
				(Math.Floor("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".Length * random.NextDouble()))];
		}

		return new string (chars);
	}
}
