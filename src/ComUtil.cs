using UnityEngine;

/// <summary>
/// Helpers that only the KeepUiReferences methods call.
/// </summary>
public class ComUtil
{
	public static void AddGameObjectTo (Transform child, Transform parent)
	{
	}

	public static int AvatarID2NPCID (int avatarID)
	{
		return 0;
	}

	public static Sprite GetAvatarSpriteByAvatarID (int avatarID)
	{
		return null;
	}
}
