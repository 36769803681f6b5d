/*
 * Loads two sub-panels from ResourceCache, pushes each into its own container and initializes it,
 * then runs the caller's callback once both have reported back. A failed load also reports, so the
 * callback still runs when a panel is missing, and that panel's property stays null. Shutdown
 * undoes Initialize for each panel and releases the cached resources.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class InterstitialPopupElements : Elements {
    /// <summary>
    /// One report is expected per GetResource request in Initialize, so adding a third panel means
    /// raising this goal.
    /// </summary>
    private const int _callbackGoal = 2;
    [HideInInspector]
    public iGUIImage InterstitialPopup_FeaturedIcon;
    [HideInInspector]
    public iGUIButton InterstitialPopup_LinkButton;
    [HideInInspector]
    public iGUILabel InterstitialPopup_InterstitialMessage;
    [HideInInspector]
    public iGUIImage InterstitialPopup_InterstitialImage;
    [HideInInspector]
    public iGUILabel InterstitialPopup_HeaderLabel;
    [HideInInspector]
    public iGUIButton InterstitialPopup_CloseButton;
    [HideInInspector]
    public iGUIImage InterstitialPopup_BannerBG;
    [HideInInspector]
    public iGUILabel InterstitialPopup_TitleLabel;
    [HideInInspector]
    public iGUILabel InterstitialPopup_SubtitleLabel;
    [HideInInspector]
    public iGUIContainer InterstitialPopup_FeaturedContainer;
    [HideInInspector]
    public iGUIContainer InterstitialPopup_StandardContainer;
    [HideInInspector]
    public iGUIContainer InterstitialPopup_AnnouncementContainer;
    /// <summary>
    /// Counts reports from panels and from failed loads, and returns to zero once the goal is
    /// reached so a later Initialize can count again.
    /// </summary>
    private int _callbackCount;
    private Action _initializedCallback;
    /// <summary>
    /// Each handle is kept so that Shutdown can release it, and it stays null if the load failed.
    /// </summary>
    private ResourceHandle _featuredPackResourceHandle;
    private FeaturedPackSmartElements _featuredPack;
    private ResourceHandle _announcementSmartHandle;
    private AnnouncementSmartElements _announcement;

    /// <summary>
    /// Null until the featured pack loads and is pushed into its container.
    /// </summary>
    public FeaturedPackSmartElements FeaturedPackSmartElements {
        get { return _featuredPack; }
    }

    public AnnouncementSmartElements AnnouncementSmartElements {
        get { return _announcement; }
    }

    public override void Initialize(Action initializedCallback) {
        _initializedCallback = initializedCallback;
        ResourceCache.Instance.GetResource("ui.FeaturedPackSmart", (handle, payload) => {
            _featuredPackResourceHandle = handle;
            GameObject instance = (GameObject) _featuredPackResourceHandle.Get();
            // The instance is added to InterstitialPopup_FeaturedContainer, and the panel's own
            // Initialize reports back through InitializeCallbackForSmarts when done.
            _featuredPack = SmartObjectUtil.PushListItem<FeaturedPackSmartElements>(InterstitialPopup_FeaturedContainer, instance, true);
            _featuredPack.Initialize(new Action(InitializeCallbackForSmarts));
        }, null, (resError, payload) => {
            Log.Error("Unable to obtain ui.FeaturedPackSmart from resource cache", null);
            InitializeCallbackForSmarts();
        }, null, true);
        ResourceCache.Instance.GetResource("ui.AnnouncementSmart", (handle, payload) => {
            _announcementSmartHandle = handle;
            GameObject instance = (GameObject) _announcementSmartHandle.Get();
            _announcement = SmartObjectUtil.PushListItem<AnnouncementSmartElements>(InterstitialPopup_AnnouncementContainer, instance, true);
            _announcement.Initialize(new Action(InitializeCallbackForSmarts));
        }, null, (resError, payload) => {
            Log.Error("Unable to obtain ui.AnnouncementSmart from resource cache", null);
            InitializeCallbackForSmarts();
        }, null, true);
    }

    /// <summary>
    /// Example: the featured pack reports, the count becomes 1 and the method returns; the
    /// announcement reports, the count becomes 2, the callback runs and the count resets to 0.
    /// </summary>
    private void InitializeCallbackForSmarts() {
        ++_callbackCount;
        // The check uses equality, so a third report would not trigger the callback again.
        if(_callbackCount != _callbackGoal) {
            return;
        }
        _initializedCallback();
        _callbackCount = 0;
    }

    /// <summary>
    /// For each panel, shutdown runs in this order: shut the panel down, empty its container, then
    /// release the resource handle. A panel or handle that never loaded is skipped.
    /// </summary>
    public override void Shutdown() {
        if(_featuredPack != null) _featuredPack.Shutdown();
        // removeAll has no guard, so the container is emptied even when its panel never loaded.
        InterstitialPopup_FeaturedContainer.removeAll();
        if(_featuredPackResourceHandle != null) _featuredPackResourceHandle.Release();
        if(_announcement != null) _announcement.Shutdown();
        InterstitialPopup_AnnouncementContainer.removeAll();
        if(_announcementSmartHandle != null) _announcementSmartHandle.Release();
    }
}
