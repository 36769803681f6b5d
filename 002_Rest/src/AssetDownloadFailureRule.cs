/*
 * Maps a failed download to a reason code when the target's error message contains any of the
 * given substrings.
 */
using System;

public class AssetDownloadFailureRule : ILoggable
{
    private readonly AssetDownloadResult _failureReason;
    private readonly string[] _errorMessageSubstrings;
    
    public AssetDownloadFailureRule(AssetDownloadResult failureReason, params string[] errorMessageSubstrings) {
        this._failureReason = failureReason;
        this._errorMessageSubstrings = errorMessageSubstrings;
    }
    
    public AssetDownloadResult GetReason() {
        return this._failureReason;
    }
    
    /// <summary>
    /// Returns false for a null target or an empty error. Otherwise the substrings are tried in
    /// order, ignoring case, and the first hit logs and returns true. If no substrings were given,
    /// nothing can match.
    /// </summary>
    public bool Test(IAssetDownloadTarget target) {
        if (target == null) {
            this.LogError("Test() invoked on null target", null);
            return false;
        }
        string error = target.GetErrorMessage();
        if (string.IsNullOrEmpty(error)) {
            return false;
        }
        foreach (string errorMessageSubstring in this._errorMessageSubstrings) {
            if (StringUtils.Contains(error, errorMessageSubstring, StringComparison.OrdinalIgnoreCase)) {
                this.LogError(string.Concat(new object[]
				{
					"Failure rule matched with reason code ", this._failureReason,
					", asset: ", target.GetName(), 
					", errorMessage: ", error
				}), null);
				return true;
            }
        }
        return false;
    }
}
