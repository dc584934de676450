using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The assets of one loaded AssetBundle by name; each asset is loaded on first use and kept.
/// </summary>
public class ResIndexers
{
	private AssetBundle bundle;
	private Dictionary<string, Object> assets = new Dictionary<string, Object>();

	public ResIndexers(AssetBundle bundle)
	{
		this.bundle = bundle;
	}

	public Object this[string name]
	{
		get
		{
			Object asset;
			if (!assets.TryGetValue(name, out asset))
			{
				asset = bundle.LoadAsset(name);
				assets[name] = asset;
			}
			return asset;
		}
	}
}
