// Stand-in for the device's local notifications plug-in: prints each notification it is asked to
// schedule.
using System;
using UnityEngine;

public static class UnityLocalNotification
{
	public enum NotificationExecuteMode
	{
		Inexact
	}

	public static void SendNotification(int id, long delaySeconds, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		Console.WriteLine("notification " + id + " in " + delaySeconds + " s: " + title + ": " + message);
	}
}
