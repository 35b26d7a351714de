/*
 * Stand-in for the phone's local notifications (LocalNotification): what would be scheduled is
 * printed.
 */
using System;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode
    {
        Inexact,
        Exact,
        ExactAndAllowWhileIdle
    }

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "", NotificationExecuteMode executeMode = NotificationExecuteMode.Inexact)
    {
        Console.WriteLine("Notification " + id + " in " + delay + " s: " + title + " / " + message);
    }
}
