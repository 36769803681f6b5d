/*
 * Holds web-player aspect limits and builds the bundle asset URL by joining the Client's resource
 * server, a path separator and the local bundle path name.
 */
using UnityEngine;

public class WebPlayerSettings {
  public static readonly float MinAspectRate = 1.33333f;
  public static readonly float MaxAspectRate = 1.8f;
  public static readonly string UNITY_WEBPLAYER_SETTINGS_PAGE = "http://unity3d.com/webplayer/setup";
  
  public static string GetBundleAssetsUrl() {
    return Injector.Instance.Get<Client>(null, null).GetResourceServer() + FileUtils.PATH_SEPARATOR + AssetInfo.LOCAL_BUNDLE_PATH_NAME;
  }

  public static bool IsWebPlayerMode {
		get { return Application.isWebPlayer; }
	}
}
