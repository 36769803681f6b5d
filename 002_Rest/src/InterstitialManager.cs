using System.Collections;

/// <summary>
/// Shows an interstitial message by id: the loss offer of the last battle as a direct-buy popup,
/// any other message as the interstitial popup.
/// </summary>
public class InterstitialManager : ILoggable
{
	private const string CURRENT_INTERSTITIAL_KEY = "current-interstitial";

	[Inject]
	private Domain _domain;

	public static InterstitialManager Instance
	{
		get { return Injector.Instance.Get<InterstitialManager>(); }
	}

	/// <summary>
	/// The message goes to the popup under "current-interstitial", added to the given transition
	/// info. An id the domain does not hold shows nothing.
	/// </summary>
	public void ShowInterstitial(string interstitialId, Hashtable transitionInfo = null)
	{
		InterstitialMessageDO message = _domain.InterstitialMessages.InterstitialMessages.Find(m => m.Id == interstitialId);
		if (message == null)
		{
			this.LogWarning("No interstitial message " + interstitialId + " to show");
			return;
		}
		if (transitionInfo == null)
		{
			transitionInfo = new Hashtable();
		}
		transitionInfo[CURRENT_INTERSTITIAL_KEY] = message;
		if (_domain.BattleResult != null && _domain.BattleResult.LossOfferInterstitialId == interstitialId)
		{
			UIC.ShowView<DirectBuyInterstitialPopupView>(transitionInfo);
		}
		else
		{
			UIC.ShowView<InterstitialPopupView>(transitionInfo);
		}
	}
}
