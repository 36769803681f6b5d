/*
 * Gates the boot menu at startup: unless the config enables it and BootMenuUI.IsActivated sees the
 * activation input, the callback fires at once; otherwise the UI instance receives it.
 */
using UnityEngine;
using System.Reflection.Emit;

public class BootMenu : ILoggable, IInitializable
{
    [Inject] private Config _config;
    [Inject] private IProvider<BootMenuUI> bootMenuUiProvider;

    public void Initialize(InstanceInitializedCallback initializedCallback = null)
    {
        if (!_config.GetClientBootMenuEnabled() || !BootMenuUI.IsActivated())
        {
            if(initializedCallback != null)
            {
                initializedCallback(this);
            }
            return;
        }

        bootMenuUiProvider.Get().Initialize(initializedCallback);
    }
}
