/// <summary>
/// Shows and hides UI by name. No screen of this game goes through it.
/// </summary>
public class UIMgr
{
	private static UIMgr mInstance;

	public static UIMgr Instance {
		get {
			if (mInstance == null) {
				mInstance = new UIMgr ();
			}
			return mInstance;
		}
	}

	public void ShowUI (string name, System.Type type, object param)
	{
	}

	public void HideUI (string name, object param)
	{
	}
}
