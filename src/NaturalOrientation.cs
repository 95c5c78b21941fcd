/*
 * On Android, decides whether the device's natural orientation is landscape by comparing display
 * rotation with configuration orientation. A landscape result marks the device as a tablet by
 * clearing GlobalScript.bThisDeviceIsPhone. In the editors Awake only logs the platform.
 */
using UnityEngine;



public class NaturalOrientation : MonoBehaviour
{
	/// <summary>
	/// Match Android's Configuration orientation constants.
	/// </summary>
	public static int ORIENTATION_UNDEFINED = 0;
	public static int ORIENTATION_PORTRAIT = 1;
	public static int ORIENTATION_LANDSCAPE = 2;

	/// <summary>
	/// Match Android's Surface rotation values returned by Display.getRotation.
	/// </summary>
	public static int ROTATION_0 = 0;
	public static int ROTATION_180 = 2;
	public static int ROTATION_270 = 3;
	public static int ROTATION_90 = 1;

	public static int PORTRAIT = 0;
	public static int PORTRAIT_UPSIDEDOWN = 1;
	public static int LANDSCAPE = 2;
	public static int LANDSCAPE_LEFT = 3;

	private AndroidJavaObject mConfig = null;
	private AndroidJavaObject mWindowManager = null;



	private void Awake()
	{
		print("The current device is ...");

		if (Application.platform == RuntimePlatform.Android)
			GetDeviceDefaultOrientation();

		if (Application.platform == RuntimePlatform.WindowsEditor)
			print("The current device is WindowsEditor");

		if (Application.platform == RuntimePlatform.OSXEditor)
			print("The current device is OSXEditor");
	}

	public int GetDeviceDefaultOrientation()
	{
		// The Java handles are fetched from the current activity once and cached for later calls.
		if (mWindowManager == null || mConfig == null)
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				mWindowManager = activity.Call<AndroidJavaObject>("getSystemService", "window");
				mConfig = activity.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getConfiguration");
			}
		}

		int rotation = mWindowManager.Call<AndroidJavaObject>("getDefaultDisplay").Call<int>("getRotation");
		int orientation = mConfig.Get<int>("orientation");

		// A device turned 0 or 180 degrees yet in landscape, or 90 or 270 yet in portrait, is
		// landscape by nature; e.g. rotation 1 with orientation 1 takes this branch.
		if ((rotation == ROTATION_0 || rotation == ROTATION_180) && orientation == ORIENTATION_LANDSCAPE ||
			(rotation == ROTATION_90 || rotation == ROTATION_270) && orientation == ORIENTATION_PORTRAIT)
		{
			GlobalScript.bThisDeviceIsPhone = false;
			print("The current device is Tablet");
			return LANDSCAPE;
		}
		else
		{
			print("The current device is Phone");
			return PORTRAIT;    
		}
	}
}
