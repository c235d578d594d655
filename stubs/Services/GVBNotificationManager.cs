// Stand-in for the native plugin's notification wrapper: local notifications are kept in a list and logged, never shown.
using UnityEngine;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;

public class GVBNotificationManager : MonoBehaviour
{
	public bool enableRemote = false;

	/// <summary>
	/// The notifications waiting to fire: id, message and seconds from when it was scheduled.
	/// </summary>
	public readonly List<(string id, string message, double seconds)> scheduled = new List<(string id, string message, double seconds)>();

	private int m_nID = 0;

	public void RegisterNotificationTypes(NotificationType type)
	{
		Debug.Log("GVBNotificationManager:RegisterNotificationTypes(" + type + ") remote=" + enableRemote);
	}

	/// <summary>
	/// Returns the id of the scheduled notification.
	/// </summary>
	public string ScheduleLocalNotification(string message, double seconds)
	{
		m_nID++;
		string id = "notification-" + m_nID;
		scheduled.Add((id, message, seconds));
		Debug.Log("GVBNotificationManager:ScheduleLocalNotification(" + message + ", " + seconds + ") id=" + id);
		return id;
	}

	public void RemoveAll()
	{
		Debug.Log("GVBNotificationManager:RemoveAll() count=" + scheduled.Count);
		scheduled.Clear();
	}
}
