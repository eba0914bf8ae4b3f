/*
 * Loads an asset asynchronously from Unity's Resources folders. The constructor builds the path
 * and DoLoad starts the request, which Asset and IsDone then read.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// resource文件夹下异步加载资源
/// </summary>
public class ResourcesLoader : BaseLoader {

    private string assetPath;
    private ResourceRequest mResourceRequest;

    public ResourcesLoader(string assetName, string assetPath, System.Type type) {
        this.mAssetName = assetName;
        this.mType = type;
        // Joins the folder and asset name, e.g. "UI" and "Icon" become "UI/Icon" on Unity
        // platforms.
        this.mFullPath = Path.Combine(assetPath, assetName);
    }

    /// <summary>
    /// Reads the request made in DoLoad, so DoLoad must run first.
    /// </summary>
    public override Object Asset {
        get { return mResourceRequest.asset; }
    }

    public override bool IsDone {
        get { return mResourceRequest.isDone; }
    }

    public override void DoLoad() {//根据之前的初始化来从本地提取资源
        mResourceRequest = Resources.LoadAsync(mFullPath, mType);
    }

}
