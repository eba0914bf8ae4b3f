/*
 * Holds static sound data for other code to read: an array of bundle flags, an array of source
 * paths and one integer id.
 */
using DG.Tweening;
using UnityEngine;

public static class SoundDefine
{
    #region
    public static bool[] m_SndBundleData = new bool[] { 
		true, true, true, true, true, true, true, true, true, true, true, true, true,
	};
    public static string[] m_SndSrcPaths = new string[] { "Sounds/Button", "Sounds/2", "Sounds/3", "Sounds/4", "Sounds/5", "Sounds/6", "Sounds/7", "Sounds/laji", "Sounds/music", "Sounds/Over", "Sounds/tiaosui", "Sounds/xiao", "Sounds/zhuan", "Sounds/yidong"
	};
	public static int m_WinBgMId = 37;
	#endregion
}
