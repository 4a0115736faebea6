/*
 * Half a second after start, the screen is captured to a PNG in the persistent data folder and,
 * outside the editor, handed to Android's share chooser through an ACTION_SEND intent with mensaje
 * as its text. isProcessing stops a second capture from starting while one is running. GoToMarket
 * loads the Market scene instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class ShareImageCanvas : MonoBehaviour
{
	bool isProcessing;
	public string mensaje;
	
	// Use this for initialization
	void Start ()
	{

		StartCoroutine(DelayScreenshot());
	}

	IEnumerator DelayScreenshot()
	{
		yield return new WaitForSeconds(0.5f);
		ButtonShare();
	}

	public void GoToMarket()
	{
		AudioManager.play("ButtonClac");
		Application.LoadLevel("Market");
	}

	public void ButtonShare()
	{
		if(!isProcessing)
		{
			StartCoroutine(ShareScreenshot());
		}
	}
	
	public IEnumerator ShareScreenshot()
	{
		// Set before the first yield, so a repeat ButtonShare during the frame wait is ignored.
		isProcessing = true;
		
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		
		// create the texture
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		// The back buffer holds the finished frame only after WaitForEndOfFrame.
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();
		
		byte[] dataToSave = screenTexture.EncodeToPNG();
		// Only the PNG bytes are needed from here on, so the texture is released at once.
		Destroy(screenTexture);
		
		// save the file
		string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		File.WriteAllBytes(destination, dataToSave);
		
		if(!Application.isEditor)
		{
			// open the file and share it
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			// Concatenating with string.Empty turns a null mensaje into an empty string.
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), string.Empty + mensaje);

			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
			
			// This second setType replaces text/plain, so the intent is sent as image/png.
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			currentActivity.Call("startActivity", intentObject);
		}
		
		// Cleared as soon as the share activity is requested, not when sharing finishes.
		isProcessing = false;
	}
	
}
