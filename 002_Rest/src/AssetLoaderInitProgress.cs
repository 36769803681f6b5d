/// <summary>
/// Holds asset loader startup progress in public fields, with no logic of its own.
/// </summary>
public class AssetLoaderInitProgress
{
	public string CurrentRecordName = string.Empty;
	public int RecordCount;
	public int Goal;
	public int Progress;
	public int CurrentRecordIndex;
	public int CurrentRecordSize;
	public bool IsVisible = true;
}
