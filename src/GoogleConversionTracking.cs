using UnityEngine;

public class GoogleConversionTracking {
	public static void Init(string appId, string label, string value) {
		#if UNITY_ANDROID
		AndroidJavaClass tracker = new AndroidJavaClass ("com.google.det.ConversionTracker");
		tracker.CallStatic ("init", appId, label, value); 
		#endif
	}
}
