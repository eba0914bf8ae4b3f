using UnityEngine;

/// <summary>
/// The coin purchase panel.
/// </summary>
public class GetPointUI : MonoBehaviour
{
	public void GetPointOpen ()
	{
		SoundManager.PlaySnd (0);
		GetComponent<Animator> ().Play ("GetPointOpen");
	}
}
