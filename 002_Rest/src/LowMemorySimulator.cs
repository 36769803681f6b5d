using UnityEngine;

// AI: [headline][scope:class] Editor/dev helper that prints heap usage periodically and triggers low-memory warnings in the editor.
public class LowMemorySimulator : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
    private const int ONE_MB = 1 * 1024 * 1024;
    /// <summary>
    /// 216 × 1,048,576 = 226,492,416 bytes.
    /// </summary>
    private const int MEMORY_WARNING_THRESHOLD = 216 * ONE_MB;
    private const float UPDATE_INFO_INTERVAL_SECS = 5f;

    // AI: [headline][scope:member] Tracks the last printed heap usage so prints only occur on meaningful changes.
    private long _memUsage;

    private static LowMemorySimulator _instance;

    public static LowMemorySimulator Instance
    {
        // Fetched lazily from the Injector. Reset clears the field, so the next access fetches
        // again.
        get { return _instance ?? (_instance = Injector.Instance.Get<LowMemorySimulator>()); }
    }

    public void Initialize(InstanceInitializedCallback initializedCallback)
    {
        // The repeater is only set up in the editor, so UpdateInfo never runs on device.
        if (Application.isEditor)
        {
            SetupRepeater();
        }
        if (initializedCallback != null)
        {
            initializedCallback(this);
        }
    }

    public void Reset()
    {
        CancelInvoke();
        _instance = null;
        this.DestroyAll();
    }

    private void SetupRepeater()
    {
        // Cancelling first stops a repeated Initialize from stacking a second repeater.
        CancelInvoke();
        // The method is invoked by name, so renaming UpdateInfo silently stops it. The first call
        // comes after 5 s, then every 5 s.
        InvokeRepeating("UpdateInfo", UPDATE_INFO_INTERVAL_SECS, UPDATE_INFO_INTERVAL_SECS);
    }

    // AI: [headline][scope:member] Prints heap usage periodically and triggers low-memory warnings in the editor when thresholds are exceeded.
    private void UpdateInfo()
    {
        if (!Profiler.enabled)
        {
            // No need to send error message if the profiler's not enabled.
            return;
        }

        long currMemUsage = Profiler.usedHeapSize;

        if (Mathf.Abs(currMemUsage - _memUsage) >= ONE_MB)
        {
            _memUsage = currMemUsage;
            this.Log("mem: " + (currMemUsage / ONE_MB) + " MB");
        }

        // Once over the threshold, a warning is sent on every tick, that is every 5 s, until usage
        // drops below it.
        if (currMemUsage < MEMORY_WARNING_THRESHOLD)
        {
            return;
        }

        // Exceeds threshold - Send warning to memory manager.
        this.LogWarning("Low memory: " + currMemUsage + " bytes used");
        MemoryManager.Instance.DidReceiveMemoryWarning("Editor memory usage: " +  string.Format("{0:N0}", currMemUsage) + " bytes");
    }
}
