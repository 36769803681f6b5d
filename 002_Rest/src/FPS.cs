/*
 * Debug overlay that measures frame times and draws frame-rate labels with IMGUI. Instance is
 * fetched lazily from the Injector, and Reset destroys it and clears the static so the next access
 * gets a fresh one. Initialize must run first: it seeds two fixed-size rolling windows with zeros
 * (60 and 210 entries) and hides the overlay. In a debug build with the overlay shown, Update
 * pushes one frame time per frame into both windows and every half second rebuilds the label
 * strings that OnGUI draws.
 */
using System.Collections.Generic;
using UnityEngine;

public class FPS : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
    private const float UPDATE_INTERVAL = 0.5f;
    private const int FRAME_ACCUMULATION_COUNT = 210;
    private const int SHORT_FRAME_ACCUMULATION_COUNT = 60;
    private const int LABEL_BIG_FONT_SIZE = 40;
    private const int LABEL_LITTLE_FONT_SIZE = 20;
    private static FPS _instance;
    private float _lastFrameRealTimeStamp;
    private float _currentFrameTime;
    private float _timeRemaining;
    private Queue<float> _frameTimeAccumulation;
    private Queue<float> _shortFrameTimeAccumulation;
    private string _fpsString;
    private string _frameTimeString;
    private string _peakFrameTimeString;
    private string _peakFrameTimeCountString;
    private string _FrameRateThresholdString;
    private bool _debug;
    private readonly GUIStyle Style = new GUIStyle();
    private Rect _positionFRThresholdLabel = new Rect(0.0f, 0.0f, 70f, 70f);
    private Rect _positionFPSLabel = new Rect(0.0f, 20f, 70f, 30f);
    private Rect _positionFrameTimeLabel = new Rect(0.0f, 40f, 70f, 70f);
    private Rect _positionPeakFrameTimeLabel = new Rect(0.0f, 60f, 70f, 70f);
    private Rect _positionPeakFrameTimeCountLabel = new Rect(0.0f, 80f, 70f, 70f);
    private int _frameRateThreshold = 24;
    private bool _visible = true;

    public static FPS Instance
    {
        get
        {
            return FPS._instance ??
              (FPS._instance = Injector.Instance.Get<FPS>(null, null));
        }
    }

    public bool IsInitialized
    {
        get
        {
            // Uses Unity's null check on the shared static, so a destroyed instance counts as not
            // initialized.
            return !(FPS._instance == null);
        }
    }

    public void Reset()
    {
        InstantiatorExtensions.DestroyAll(this);
        FPS._instance = null;
    }

    public void changeFrameRateThreshold(int newFrameRateThreshold = 0)
    {
        // A value of 0, the default, makes PeakFrameTimeCount's limit infinite, so it reports 0
        // slow frames.
        this._frameRateThreshold = newFrameRateThreshold;
    }

    public void Initialize(InstanceInitializedCallback initializedCallback = null)
    {
        LogExtensions.Log(this, "Initialize()", null);
        this._timeRemaining = UPDATE_INTERVAL;
        // The overlay starts hidden, and Toggle must be called before anything is measured or
        // drawn.
        this._visible = false;
        this._debug = Debug.isDebugBuild;
        this.Style.fontSize = LABEL_LITTLE_FONT_SIZE;
        this.Style.fontStyle = FontStyle.Bold;
        this._frameTimeAccumulation = new Queue<float>();
        this._shortFrameTimeAccumulation = new Queue<float>();
        while (this._frameTimeAccumulation.Count < FRAME_ACCUMULATION_COUNT)
            this._frameTimeAccumulation.Enqueue(0.0f);
        while (this._shortFrameTimeAccumulation.Count < SHORT_FRAME_ACCUMULATION_COUNT)
            this._shortFrameTimeAccumulation.Enqueue(0.0f);
        if (initializedCallback == null)
            return;
        initializedCallback(this);
    }

    public void Toggle()
    {
        this._visible = !this._visible;
        LogExtensions.Log(this, "visible = " + this._visible, null);
    }

    public void BigFont()
    {
        this.Style.fontSize = LABEL_BIG_FONT_SIZE;
        // Label rows move from 20 px to 40 px spacing to fit the larger font; the threshold label
        // stays at y 0.
        this._positionFPSLabel.y = 40f;
        this._positionFrameTimeLabel.y = 80f;
        this._positionPeakFrameTimeLabel.y = 120f;
        this._positionPeakFrameTimeCountLabel.y = 160f;
    }

    public void SmallFont()
    {
        this.Style.fontSize = LABEL_LITTLE_FONT_SIZE;
        this._positionFPSLabel.y = 20f;
        this._positionFrameTimeLabel.y = 40f;
        this._positionPeakFrameTimeLabel.y = 60f;
        this._positionPeakFrameTimeCountLabel.y = 80f;
    }

    public float CurrentFPS { get; private set; }

    public float AverageFPS()
    {
        float totalTime = 0.0f;
        int frameCount = 0;
        foreach (float timeAccumulation in this._shortFrameTimeAccumulation)
        {
            totalTime += timeAccumulation;
            ++frameCount;
        }
        // Frames per second over the last 60 samples, as count divided by summed time: 60 frames
        // of 0.02 s total 1.2 s, giving 50. Zero seeds from Initialize count as frames, so the
        // figure runs high until the window fills.
        return frameCount / totalTime;
    }

    public float PeakFrameTime()
    {
        float peak = 0.0f;
        foreach (float timeAccumulation in this._frameTimeAccumulation)
            peak = (double)timeAccumulation <= (double)peak ? peak : timeAccumulation;
        return peak;
    }

    public int PeakFrameTimeCount()
    {
        // With the default threshold of 24 the limit is 1/24, about 0.0417 s, and every frame in
        // the 210-sample window slower than that is counted.
        float thresholdTime = 1f / this._frameRateThreshold;
        int slowFrames = 0;
        foreach (float timeAccumulation in this._frameTimeAccumulation)
            slowFrames += (double)timeAccumulation <= (double)thresholdTime ? 0 : 1;
        return slowFrames;
    }

    private void Update()
    {
        if (!this._debug || !this._visible)
            return;
        // Each enqueue is paired with a dequeue, keeping the windows at exactly 60 and 210
        // entries.
        this._shortFrameTimeAccumulation.Enqueue(Time.time - this._lastFrameRealTimeStamp);
        this._shortFrameTimeAccumulation.Dequeue();
        this._frameTimeAccumulation.Enqueue(Time.time - this._lastFrameRealTimeStamp);
        this._frameTimeAccumulation.Dequeue();
        // Samples are taken only while shown, so the first sample after showing spans the whole
        // gap since the last stamp (since start on first show) and appears in the peak figures.
        this._timeRemaining -= Time.time - this._lastFrameRealTimeStamp;
        this._lastFrameRealTimeStamp = Time.time;
        if (this._timeRemaining > 0.0)
            return;
        this.CurrentFPS = this.AverageFPS();
        this._fpsString = string.Format("{0:F2} FPS", this.CurrentFPS);
        // Frame time is derived from the average rate, e.g. 50 FPS gives 20 ms.
        this._frameTimeString = string.Format("{0:F2}ms Frame Time", (float)(1000.0 / (double)this.CurrentFPS));
        this._peakFrameTimeString = string.Format("{0:F2}ms Peak Frame Time", (float)((double)this.PeakFrameTime() * 1000.0));
        this._peakFrameTimeCountString = string.Format("{0} Peak Frame Time Count", this.PeakFrameTimeCount());
        this._FrameRateThresholdString = string.Format("{0} Frame Rate Threshold", this._frameRateThreshold);
        // The labels are green when the average meets or exceeds the threshold, and red otherwise.
        this.Style.normal.textColor = (double)this.CurrentFPS >= this._frameRateThreshold ? Color.green : Color.red;
        this._timeRemaining = UPDATE_INTERVAL;
    }

    private void OnGUI()
    {
        if (!this._debug || !this._visible)
            return;
        // GUI.depth orders overlapping OnGUI scripts, and a larger value draws behind GUIs with
        // lower depth.
        GUI.depth = 200;
        GUI.Label(this._positionFPSLabel, this._fpsString, this.Style);
        GUI.Label(this._positionFRThresholdLabel, this._FrameRateThresholdString, this.Style);
        GUI.Label(this._positionFrameTimeLabel, this._frameTimeString, this.Style);
        GUI.Label(this._positionPeakFrameTimeLabel, this._peakFrameTimeString, this.Style);
        GUI.Label(this._positionPeakFrameTimeCountLabel, this._peakFrameTimeCountString, this.Style);
    }
}
