using UnityEngine;

/// <summary>
/// The display's vertical dots per inch, from Android's DisplayMetrics; 0 on other platforms.
/// </summary>
public class DisplayMetricsAndroid
{
	public static float YDPI { get; protected set; }

	static DisplayMetricsAndroid()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				AndroidJavaObject metrics = activity.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getDisplayMetrics");
				YDPI = metrics.Get<float>("ydpi");
			}
		}
	}
}
