using UnityEngine;

public class WelvaroDebug
{
	/// <summary>
	/// The mark that frames a message.
	/// </summary>
	public enum SymbolType
	{
		Tilde,
	}

	public static void Log (string tag, string message, SymbolType symbol)
	{
		string mark = symbol == SymbolType.Tilde ? "~~~" : string.Empty;
		Debug.Log (string.Format ("{0} [{1}] {2} {0}", mark, tag, message));
	}
}
