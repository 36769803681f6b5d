/// <summary>
/// Holds the simulated download failure that the developer console sets (dlrate, dlresult); the
/// asset loader hands it to each download it starts.
/// </summary>
public class AssetHelper
{
	private float _simulatedFailureRate;
	private AssetDownloadResult _simulatedFailureResult = AssetDownloadResult.FAILURE_GENERAL;

	/// <summary>
	/// The chance, from 0 to 1, that a bundle download fails on purpose.
	/// </summary>
	public void SetAssetDownloadSimulatedFailureRate(float rate)
	{
		_simulatedFailureRate = rate;
	}

	public float GetAssetDownloadSimulatedFailureRate()
	{
		return _simulatedFailureRate;
	}

	public void SetAssetDownloadSimulatedFailureResult(AssetDownloadResult result)
	{
		_simulatedFailureResult = result;
	}

	public AssetDownloadResult GetAssetDownloadSimulatedFailureResult()
	{
		return _simulatedFailureResult;
	}
}
