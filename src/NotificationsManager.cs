/*
 * Awake uses a PlayerPrefs key as a first-run flag: the first launch schedules four reminders, and
 * later launches cancel the three longer ones by ID and schedule them again, so their countdown
 * restarts from this launch. Scheduling and cancelling both call methods on the current Android
 * activity, which is obtained through UnityPlayer.
 */
using UnityEngine;
using System;
public class NotificationsManager : MonoBehaviour {
	public static NotificationsManager notificationsManager;
	// Use this for  initialization

	void Awake()
	{
		if(!PlayerPrefs.HasKey("LastTime")) //Defends system from resets in WE
		{
			// Only the key's presence is checked in Awake; the stored time itself is not read
			// here.
			PlayerPrefs.SetString("LastTime",DateTime.Now.ToString());
			SetNottification(86400,"My Baby Doctor: Newborn Clinic","Emergency, we have more babies to cure!",11223310);
			SetNottification(172800,"My Baby Doctor: Newborn Clinic","Emergency, come back and save more of our hurt little babies!",11223311);
			SetNottification(345600,"My Baby Doctor: Newborn Clinic","Please come back and save little babies!",11223312);
			SetNottification(7200,"My Baby Doctor: Newborn Clinic","Bonus star is waiting for you!",11223313);
		}
		else
		{
			// The two-hour reminder is left alone on later starts, so its ID is neither cancelled
			// nor rescheduled.
			CancelNottificationWithID(11223310);
			CancelNottificationWithID(11223311);
			CancelNottificationWithID(11223312);
			SetNottification(86400,"My Baby Doctor: Newborn Clinic","Emergency, we have more babies to cure!",11223310);
			SetNottification(172800,"My Baby Doctor: Newborn Clinic","Emergency, come back and save more of our hurt little babies!",11223311);
			SetNottification(345600,"My Baby Doctor: Newborn Clinic","Please come back and save little babies!",11223312);
		}
		notificationsManager = this;
		DontDestroyOnLoad(this);
	}
	public void SetNottification(int timeOffset, string title, string message, int id)
	{
		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// The offset is sent as a string and the ID as an int, so the activity's method
				// must take those argument types.
				javaObject.Call("SendNotification", new object[]{timeOffset.ToString(), message,  id});
			}
				
		}
	}
	public void CancelAllNotifications()
	{
		CancelNottificationWithID(11223310);
		CancelNottificationWithID(11223311);
		CancelNottificationWithID(11223312);
		CancelNottificationWithID(11223313);
	}
	public void CancelNottificationWithID(int id)
	{
		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				javaObject.Call("CancelNotification", new object[]{id});
			}
				
		}
	}
	public void RegisterForLocalNottifications()
	{
	}
}
