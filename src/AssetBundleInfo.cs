/*
 * Pairs an asset's file name, extension included, with the name of the asset bundle that holds it.
 */
using UnityEngine;

public class AssetBundleInfo{
	public string assetNameWithExtension;

	public string assetBundleName;

	public AssetBundleInfo(string assetNameWithExtension, string assetBundleName){
		this.assetBundleName = assetBundleName;
		this.assetNameWithExtension = assetNameWithExtension;
	}

}
