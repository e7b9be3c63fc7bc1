using UnityEngine;

/// <summary>
/// Settings kept as an asset (ConfigDebug, AGAnalytics, AGBuildSettings). The asset is loaded once
/// through Resources from the path of the type's name (Resources/ConfigDebug for ConfigDebug);
/// where there is none, one is made with its fields' defaults.
/// </summary>
public class AutoSerializedAsset<T> : ScriptableObject where T : ScriptableObject
{
	static T _asset;

	public static T Asset
	{
		get
		{
			if (_asset == null)
			{
				_asset = Resources.Load(typeof(T).Name, typeof(T)) as T;
				if (_asset == null)
					_asset = CreateInstance<T>();
			}
			return _asset;
		}
	}

	public static T Instance
	{
		get { return Asset; }
	}

	public static T GetInstance()
	{
		return Asset;
	}
}
