using UnityEngine;

public class ConsumeScreenState : ScreenState<ConsumeScreenView>
{

    [Inject]
    private FTUEManager _ftueManager;

    public ConsumeScreenState():base()
    {
    }

    public override bool IsPreLogin()
    {
        return true;
    }

    public override bool SC_Enter(SC_Callback onCompleteCallback = null)
    {
        // The consume tutorial starts only if the player hasn't finished it and no other tutorial
        // script is running, so two scripts never overlap.
        if (!_domain.Player.FtueCompleteConsume && !_ftueManager.IsFtueScriptInPlay())
        {
            _ftueManager.StartConsumeFTUE();
        }

        // The base entry runs after any tutorial start, with the caller's callback passed through.
        return base.SC_Enter(onCompleteCallback);
    }
}
