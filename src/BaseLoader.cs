using UnityEngine;

/// <summary>
/// One asset load: DoLoad starts it, IsDone tells when Asset is ready.
/// </summary>
public abstract class BaseLoader {

    protected string mAssetName;
    protected System.Type mType;
    protected string mFullPath;

    public abstract Object Asset { get; }

    public abstract bool IsDone { get; }

    public abstract void DoLoad();
}
