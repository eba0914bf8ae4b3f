/*
 * Forwards error messages to Unity's Debug.LogError.
 */
using UnityEngine;

public class Log
{
	public static void Error (string message)
	{
		Debug.LogError (message);
	}
}
