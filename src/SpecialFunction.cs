using UnityEngine;

/// <summary>
/// The special tools of the board. While one of them is open, the next piece takes no input.
/// </summary>
public class SpecialFunction : MonoBehaviour
{
	public bool ChoiceFunOpen = false;
	public bool DestoryFunOpen = false;
}
