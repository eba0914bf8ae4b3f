/*
 * Returns the device ID that Unity's SystemInfo reports.
 */
using UnityEngine;

public class CommonTools
{
	public static string GetDeviceUID ()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
