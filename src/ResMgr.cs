/*
 * Hands asset loads to Unity's Resources.Load through one instance, created on first access to
 * Instance.
 */
using UnityEngine;

/// <summary>
/// Loads assets from Resources.
/// </summary>
public class ResMgr
{
	private static ResMgr mInstance;

	public static ResMgr Instance {
		get {
			if (mInstance == null) {
				mInstance = new ResMgr ();
			}
			return mInstance;
		}
	}

	public Object Load (string path, System.Type type)
	{
		return Resources.Load (path, type);
	}
}
