/*
 * Fills one nexus event row in the hub. SetData shows category, title with remaining time and hub
 * image, then either an unlock panel for locked events (key icon, tint and required quantity) or
 * one of two enter buttons depending on whether the player is committed to this event. While the
 * row is enabled, a coroutine rewrites the title every second so the countdown keeps moving.
 * Textures loaded here register handles that are released on every SetData and on destroy. Clicks
 * are forwarded with the current event through EnterClicked and OnUnlockEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zeus.UI;
using iGUI;

public class PVEHubNexusEventSmartElements : Elements
{
  [SerializeField] iGUILabel _categoryLabel;
  [SerializeField] iGUIImage _categoryImage;
  [SerializeField] iGUILabel _title;
  [SerializeField] iGUIButton _enter;
  [SerializeField] iGUIButton _committedEnter;
  [SerializeField] iGUIImage _image;
  [SerializeField] iGUIContainer _container;
  [SerializeField] iGUIContainer _unlockEventContainer;
  [SerializeField] iGUIButton _unlockEventButton;
  [SerializeField] iGUIImage _unlockEventRequiredItemImage;
  [SerializeField] iGUILabel _unlockEventRequiredItemQuantityLabel;
  [SerializeField] iGUILabel _unlockEventButtonLabel;

  /// <summary>
  /// Filled by this.Inject() in Awake, so SetData and the title coroutine depend on Awake having
  /// run.
  /// </summary>
  [Inject] private LocalizationManager _lm;
  [Inject] private NexusTimeFormatHelper _timeFormatter;

  private NexusMapEventDO _nexusEvent;
  /// <summary>
  /// Dims the unlock label when the player lacks the needed item, and dims the enter button when
  /// the player is committed to a different event.
  /// </summary>
  public Color CommittedElsewhereColor;

  private static readonly string TITLE_FORMAT_LOC_KEY = "PVE_HUB_NEXUS_EVENT_TITLE_FORMAT";

  private static readonly string ENTER_LOC_KEY = "PVE_HUB_EVENT_ENTER_BUTTON";
  private static readonly string CONTINUE_LOC_KEY = "PVE_HUB_NEXUS_EVENT_CONTINUE_BUTTON";
  private static readonly string UNLOCK_EVENT_LOC_KEY = "BUTTON_LOCKED";
  private static readonly string NEXUS_EVENT_UNLOCKED_LOC_KEY = "BUTTON_UNLOCKED";
  private static readonly string NEXUS_EVENT_LOCKED_NO_KEY_LOC_KEY = "GAUNTLET_START_TIMER";
  /// <summary>
  /// Used together with the timer text when the needed unlock item's key is 0.
  /// </summary>
  private static readonly string NEXUS_EVENT_LOCKED_NO_KEY_ICON = "tex.IconTimer";

  public string EventId
  {
    // Empty string until SetData has supplied an event.
    get { return _nexusEvent == null ? string.Empty : _nexusEvent.Id; }
  }

  /// <summary>
  /// This and the next two properties return zero or an empty RectOffset when no container is
  /// assigned.
  /// </summary>
  public float AbsoluteWidth
  {
    get { return _container == null ? 0 : _container.getAbsoluteRect().width; }
  }

  public float RelativeWidth
  {
    get { return _container == null ? 0 : _container.positionAndSize.width; }
  }

  public RectOffset Margin
  {
    get { return _container == null ? new RectOffset() : _container.margin; }
  }

  public Action<NexusMapEventDO> EnterClicked;
  public Action<NexusMapEventDO> OnUnlockEvent;

  /// <summary>
  /// Handles for every texture this row loaded. They are released together so a reused row does not
  /// keep old textures.
  /// </summary>
  List<ResourceHandle> _resourceHandles = new List<ResourceHandle>();

  private void Awake()
  {
    this.Inject();

    _enter.clickUpCallback = HandleEnterButtonClicked;
    _committedEnter.clickUpCallback = HandleEnterButtonClicked;
    _unlockEventButton.clickUpCallback = HandleUnlockEvent;
  }

  private void OnEnable()
  {
    // Started by name so that OnDisable can stop it by name. Each enable restarts it.
    StartCoroutine("UpdateTimeRemaining");
  }

  void OnDisable()
  {
    StopCoroutine("UpdateTimeRemaining");
  }

  private void OnDestroy()
  {
    ClearResourceHandles();
  }

  /// <summary>
  /// Does nothing until SetData sets an event. After that the title uses the same format as
  /// SetData, refreshed once per second until the coroutine is stopped.
  /// </summary>
  IEnumerator UpdateTimeRemaining()
  {
    while (true)
    {
      if (_nexusEvent != null)
      {
        _title.label.text = _lm.LocalizeAndFormat(TITLE_FORMAT_LOC_KEY, _lm.Localize(_nexusEvent.TitleLocKey), _timeFormatter.FormatNexusHubTimeString(_nexusEvent, false));
      }

      yield return new WaitForSeconds(1.0f);
    }
  }

  public NexusMapEventDO CurrentNexusEvent
  {
    get { return _nexusEvent; }
  }

  /// <summary>
  /// Runs as the icon-load callback so the tint is applied once the key texture is in place.
  /// </summary>
  void ColorizeNexusKeyImage(NexusKeyDefinitionDO keyDef)
  {
    _unlockEventRequiredItemImage.backgroundColor = keyDef.TintColor;
  }

  /// <summary>
  /// Previous handles are released first because this row may be reused for another event.
  /// </summary>
  public void SetData(NexusMapEventDO nexusEvent)
  {
    ClearResourceHandles();

    _nexusEvent = nexusEvent;
    _categoryLabel.label.text = _lm.Localize(_nexusEvent.CategoryLocKey);
    _categoryImage.setBackgroundColor(_nexusEvent.CategoryColor);
    _title.label.text = _lm.LocalizeAndFormat(TITLE_FORMAT_LOC_KEY, _lm.Localize(_nexusEvent.TitleLocKey), _timeFormatter.FormatNexusHubTimeString(_nexusEvent, false));
    ResourceCacheUtil.LoadTextureIntoIGUIImage(_nexusEvent.HubImageName, _image, _resourceHandles);

    if (_nexusEvent.IsLocked) //The event is locked, it needs an unlock key
    {
      var neededUnlockItem = _nexusEvent.NeededUnlockItem;

      _committedEnter.setEnabled(false);
      _enter.setEnabled(false);
      _unlockEventContainer.setEnabled(true);

      // A key of 0 means no unlock item; the row then shows timer text, and later a timer icon, in
      // place of the locked text and key icon.
      _unlockEventButtonLabel.label.text = _lm.Localize(neededUnlockItem.Key == 0 ? NEXUS_EVENT_LOCKED_NO_KEY_LOC_KEY : UNLOCK_EVENT_LOC_KEY); 

      // White when the player owns the needed item, otherwise CommittedElsewhereColor, applied to
      // both background and text.
      var unlockButtonColor = _nexusEvent.PlayerHasNeededUnlockItem ?  Color.white : CommittedElsewhereColor;
      _unlockEventButtonLabel.setBackgroundColor(unlockButtonColor);
      _unlockEventButtonLabel.setLabelColor(unlockButtonColor);

      System.Action onUnlockIconLoad = null; //Action used to tint nexus keys for tournaments to their proper color

      // A null key definition leaves the load callback null, so the icon keeps its default tint.
      NexusKeyDefinitionDO keyDef = _domain.NexusKeyDefinitions.GetKeyDefinition(neededUnlockItem.Key);
      if (keyDef != null)
      {
        onUnlockIconLoad = () => ColorizeNexusKeyImage(keyDef); //Tint unlock key for tournaments based on category
      }

      string iconTextureKey = neededUnlockItem.Key == 0 ? NEXUS_EVENT_LOCKED_NO_KEY_ICON : CurrencyEnumHelper.GetIconFromInventoryId(neededUnlockItem.Key);
      ResourceCacheUtil.LoadTextureIntoIGUIImage(iconTextureKey, _unlockEventRequiredItemImage, _resourceHandles, onUnlockIconLoad);

      // The count is shown only when more than one is needed. For example, Value 1 hides the label
      // and Value 3 shows "3".
      _unlockEventRequiredItemQuantityLabel.setEnabled(neededUnlockItem.Value > 1);
      _unlockEventRequiredItemQuantityLabel.label.text = neededUnlockItem.Value.ToString();
    }
    else //The event is open
    {
      //If the player is in a collection which displays NexusMapEventDO that have been locked
      //we want to let them know that they can't enter that event because they are committed
      //to something else. (Nexus map collection).
      bool displayCommittedColor = false;
      // If either lookup fails, displayCommittedColor stays false and the button is drawn white.
      PVEHubPopupView parentView = UIC.GetView<PVEHubPopupView>(false);
      PVEHubNexusEventSmartCollection collection = null;

      if (parentView != null)
        collection = parentView.GetEventSmartCollection();
      else
        Debug.LogError("Couldn't find PVEHubPopupView!");

      if (collection != null)
        displayCommittedColor = collection.IsCommittedToAnEvent();
      else
        Debug.LogWarning("Couldn't find parent collection for NexusEventSmartObject.");
      
      
      // Exactly one of the two enter buttons is enabled, and the colour and text below go to that
      // one.
      bool isCommitted = nexusEvent.IsCommitted();

      _enter.setEnabled(!isCommitted);
      _committedEnter.setEnabled(isCommitted);
      _unlockEventContainer.setEnabled(false);

      iGUIButton enterButton = isCommitted ? _committedEnter : _enter;
      // Dimmed only when this event is not committed but the collection reports a commitment. For
      // example, committed here gives white, and uncommitted while another event is committed
      // gives the dimmed colour.
      var buttonColor = isCommitted || !displayCommittedColor ? Color.white : CommittedElsewhereColor;
      
      enterButton.setBackgroundColor(buttonColor);
      enterButton.setLabelColor(buttonColor);

      //If the event is completable or completed then it is definintely unlocked since logically a player should 
      //only be able to complete something they have the key for. 
      bool hasBeenUnlocked = _nexusEvent.IsUnlocked && _nexusEvent.NeededUnlockItem.Key != 0;

      string enterTextKey = hasBeenUnlocked ? NEXUS_EVENT_UNLOCKED_LOC_KEY : ENTER_LOC_KEY;

      // A committed event always reads as continue, whatever its unlock state.
      enterButton.label.text = _lm.Localize(isCommitted ? CONTINUE_LOC_KEY : enterTextKey);
    }
  }

  void ClearResourceHandles()
  {
    for (int i = 0; i < _resourceHandles.Count; ++i)
    {
      _resourceHandles[i].Release();
    }

    _resourceHandles.Clear();
  }

  private void HandleEnterButtonClicked(iGUIElement element)
  {
    // Passes the current event, which is null if SetData has not run.
    if(EnterClicked != null)
      EnterClicked(_nexusEvent);
  }

  private void HandleUnlockEvent(iGUIElement caller)
  {
    if (OnUnlockEvent != null)
      OnUnlockEvent(_nexusEvent);
  }
}
