/// <summary>
/// Holds app settings: the asset path and full asset path, the Facebook app and Open Graph ids, and
/// the AllowSkipFtue flag. Each property is a plain backing field whose setter raises Change, even
/// when the assigned value equals the current one.
/// </summary>
public class SettingsDO : DomainObject
{
    private string _assetPath;
    private string _fullAssetPath;

    private string _FacebookAppId;
    private string _FacebookOpenGraphId;
    private bool _AllowSkipFtue;

    public SettingsDO() {}

    public string AssetPath
    {
        get { return _assetPath; }
        set { _assetPath = value; Change(); }
    }

    public string FullAssetPath
    {
        get { return _fullAssetPath; }
        set { _fullAssetPath = value; Change(); }
    }

    public string FacebookAppId
    {
        get { return _FacebookAppId; }
        set { _FacebookAppId = value; Change(); }
    }

    public string FacebookOpenGraphId
    {
        get { return _FacebookOpenGraphId; }
        set { _FacebookOpenGraphId = value; Change(); }
    }

    public bool AllowSkipFtue
    {
        get { return _AllowSkipFtue; }
        set { _AllowSkipFtue = value; Change(); }
    }
}
