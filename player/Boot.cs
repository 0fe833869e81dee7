// Starts the game as Unity would on a device: the native side registered as the current
// activity, the scenes of the build settings registered, scene 0 loaded.
using NativeAndroid;
using UnityEngine;

public static class Boot
{
	public static Activity activity;

	public static Activity Start(Activity nativeSide = null, string prefsFile = null)
	{
		Engine.Reset(prefsFile);
		Scenes.Register();
		activity = nativeSide ?? new Activity();
		activity.Register();
		Application.LoadLevel(0);
		Engine.Step();
		return activity;
	}
}
