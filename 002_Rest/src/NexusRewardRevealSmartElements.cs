/*
 * Drives the reveal of a single reward tile. A hidden icon shrinks to zero, the revealed texture
 * is swapped onto either the main image or the rune image, and that image grows back, while a
 * starburst chosen by fanfare waits, grows, holds, shrinks and unwinds its rotation in parallel
 * coroutines. CommonConfiguration must run before each reveal to set textures, fanfare and
 * callbacks and to reset scales and starbursts. One of the ConfigureFor methods then chooses which
 * card id the detail button reports. Each of the two animation pieces removes itself from a shared
 * remaining list, and the finished callback fires when that list empties.
 */
using UnityEngine;
using iGUI;
using System.Collections;
using System.Collections.Generic;

public class NexusRewardRevealSmartElements : Elements, ILoggable
{
  private const float SCROLL_POSITION_BUTTON_CLICK_THRESHOLD = 10f;

  /********************

  Animation Values

  ********************/
  private const float NORMAL_AWARD_TIME_TO_SCALE_HIDDEN_IMAGE_DOWN = .3f;
  /// <summary>
  /// Times are in seconds. The rotation value is the starting angle that RotateStarburst lowers
  /// linearly to zero over the whole starburst time. For normal awards the starburst takes
  /// 0+0.2+0+0.4 = 0.6s and the portrait flip takes 0.3+0.3 = 0.6s.
  /// </summary>
  private const float NORMAL_AWARD_TIME_TO_SCALE_IMAGE_UP = .3f;
  private const float NORMAL_AWARD_STARBURST_WAIT_TIME = 0f;
  private const float NORMAL_AWARD_TIME_TO_SCALE_STARBURST_UP = .2f;
  private const float NORMAL_AWARD_STARBURST_HOLD_TIME = 0f;
  private const float NORMAL_AWARD_TIME_TO_SCALE_STARBURST_DOWN = .4f;
  private const float NORMAL_AWARD_STARBURST_ROTATION_SPEED = 80f;

  private const float NEWLY_OWNED_AWARD_TIME_TO_SCALE_HIDDEN_IMAGE_DOWN = .5f;
  private const float NEWLY_OWNED_AWARD_TIME_TO_SCALE_IMAGE_UP = .4f;
  private const float NEWLY_OWNED_AWARD_STARBURST_WAIT_TIME = .5f;
  private const float NEWLY_OWNED_AWARD_TIME_TO_SCALE_STARBURST_UP = .4f;
  private const float NEWLY_OWNED_AWARD_STARBURST_HOLD_TIME = .5f;
  private const float NEWLY_OWNED_AWARD_TIME_TO_SCALE_STARBURST_DOWN = .4f;
  private const float NEWLY_OWNED_AWARD_STARBURST_ROTATION_SPEED = 100f;
  
  private const float CHASER_AWARD_TIME_TO_SCALE_HIDDEN_IMAGE_DOWN = .6f;
  private const float CHASER_AWARD_TIME_TO_SCALE_IMAGE_UP = .2f;
  private const float CHASER_AWARD_STARBURST_WAIT_TIME = .6f;
  private const float CHASER_AWARD_TIME_TO_SCALE_STARBURST_UP = .25f;
  /// <summary>
  /// With this hold, the chaser starburst lasts 0.6+0.25+2+0.4 = 3.25s against a 0.8s portrait
  /// flip. The finished callback therefore waits on the starburst.
  /// </summary>
  private const float CHASER_AWARD_STARBURST_HOLD_TIME = 2f;
  private const float CHASER_AWARD_TIME_TO_SCALE_STARBURST_DOWN = .4f;
  private const float CHASER_AWARD_STARBURST_ROTATION_SPEED = 140f;
  
  /// <summary>
  /// ResetAnimation fills the remaining list from every value here. Any added value needs a
  /// coroutine that reports it through AnimationPieceCompleted, or the finished callback never
  /// fires.
  /// </summary>
  public enum AnimationPiece
  {
    PortraitFlip,
    StarburstFlourish,
  }

  /// <summary>
  /// Passes the tile itself so that one listener can serve many tiles and tell which one is
  /// revealing.
  /// </summary>
  public delegate void OnRewardsRevealing(NexusRewardRevealSmartElements elements);

  [HideInInspector]
  public iGUIContainer NexusRevealObjectContainer;
  [HideInInspector]
  public iGUIImage NexusRewardImage;
  [HideInInspector]
  public iGUIContainer FanfareContainer;
  [HideInInspector]
  public iGUIImage NormalStarburst;
  [HideInInspector]
  public iGUIImage NewlyOwnedStarburst;
  [HideInInspector]
  public iGUIImage ChaserStarburst;
  /// <summary>
  /// PerformReveal shows this image instead of NexusRewardImage for every reward that is not a
  /// unit.
  /// </summary>
  [HideInInspector]
  public iGUIImage NexusRuneRewardImage;
  /// <summary>
  /// Wired and enabled only by a ConfigureFor call that receives a request callback. Nothing here
  /// disables it again.
  /// </summary>
  [HideInInspector]
  public iGUIButton CardDetailButton;

  private System.Action<int> _onUnitCardRequested;
  private System.Action<string> _onRuneCardRequested;
  private System.Action<string> _onGearCardRequested;
  private OnRewardsRevealing _revealedCallback;
  private OnRewardsRevealing _finishedRevealAnimationCallback;
  private Texture _revealedIconTexture;
  private bool _isUnit;
  /// <summary>
  /// Selects the starburst and the animation timings, and is also the index into
  /// _initialStarburstScales.
  /// </summary>
  private RewardReveal.Fanfare _revealFanfare;
  /// <summary>
  /// Pieces of the current reveal that have not yet finished. The finished callback fires when this
  /// list becomes empty.
  /// </summary>
  private List<AnimationPiece> _remainingAnimationPieces;
  /// <summary>
  /// Indexed by the fanfare's integer value, so the Fanfare values must run from 0 to count-1 or
  /// the write in Awake goes out of range.
  /// </summary>
  private Vector2[] _initialStarburstScales;
  /// <summary>
  /// Set by Reveal and cleared only by CommonConfiguration. It stays true after the animation ends,
  /// which blocks a second Reveal on the same configuration.
  /// </summary>
  private bool _isRevealing;
  /// <summary>
  /// Nullable so that "no unit" is distinct from a real id of 0.
  /// </summary>
  private int? _revealUnitCardID = null;
  private string _revealRuneCardID = null;
  private string _revealGearCardId = null;

  private struct AnimationParameters
  {
    public float ImageScaleDownTime;
    public float ImageScaleUpTime;
    public float StarburstWaitTime;
    public float StarburstScaleUpTime;
    public float StarburstHoldTime;
    public float StarburstScaleDownTime;
    public float StarburstRotationSpeed;
    public AnimationParameters(float imageScaleDown, float imageScaleUp, float starburstWait, float starburstScaleUp, float starburstHold, float starburstScaleDown, float starburstRotationSpeed)
    {
      ImageScaleDownTime = imageScaleDown;
      ImageScaleUpTime = imageScaleUp;
      StarburstWaitTime = starburstWait;
      StarburstScaleUpTime = starburstScaleUp;
      StarburstHoldTime = starburstHold;
      StarburstScaleDownTime = starburstScaleDown;
      StarburstRotationSpeed = starburstRotationSpeed;
    }
  }
  /// <summary>
  /// One parameter set per fanfare. GetAnimationParameters picks among them and falls back to the
  /// normal set.
  /// </summary>
  private readonly AnimationParameters normalAnimationParams = new AnimationParameters(NORMAL_AWARD_TIME_TO_SCALE_HIDDEN_IMAGE_DOWN, 
                                                                                       NORMAL_AWARD_TIME_TO_SCALE_IMAGE_UP, 
                                                                                       NORMAL_AWARD_STARBURST_WAIT_TIME, 
                                                                                       NORMAL_AWARD_TIME_TO_SCALE_STARBURST_UP, 
                                                                                       NORMAL_AWARD_STARBURST_HOLD_TIME, 
                                                                                       NORMAL_AWARD_TIME_TO_SCALE_STARBURST_DOWN, 
                                                                                       NORMAL_AWARD_STARBURST_ROTATION_SPEED);
  private readonly AnimationParameters newlyOwnedAnimationParams = new AnimationParameters(NEWLY_OWNED_AWARD_TIME_TO_SCALE_HIDDEN_IMAGE_DOWN,
                                                                                        NEWLY_OWNED_AWARD_TIME_TO_SCALE_IMAGE_UP,
                                                                                        NEWLY_OWNED_AWARD_STARBURST_WAIT_TIME,
                                                                                        NEWLY_OWNED_AWARD_TIME_TO_SCALE_STARBURST_UP,
                                                                                        NEWLY_OWNED_AWARD_STARBURST_HOLD_TIME,
                                                                                        NEWLY_OWNED_AWARD_TIME_TO_SCALE_STARBURST_DOWN,
                                                                                        NEWLY_OWNED_AWARD_STARBURST_ROTATION_SPEED);
  private readonly AnimationParameters chaserAnimationParams = new AnimationParameters(CHASER_AWARD_TIME_TO_SCALE_HIDDEN_IMAGE_DOWN, 
                                                                                        CHASER_AWARD_TIME_TO_SCALE_IMAGE_UP,
                                                                                        CHASER_AWARD_STARBURST_WAIT_TIME,
                                                                                        CHASER_AWARD_TIME_TO_SCALE_STARBURST_UP,
                                                                                        CHASER_AWARD_STARBURST_HOLD_TIME,
                                                                                        CHASER_AWARD_TIME_TO_SCALE_STARBURST_DOWN,
                                                                                        CHASER_AWARD_STARBURST_ROTATION_SPEED);

  /// <summary>
  /// Becomes true as Reveal starts, before the revealed callback runs, and is not cleared when the
  /// animation finishes.
  /// </summary>
  public bool IsRevealing
  {
    get { return _isRevealing; }
  }

  public int? RevealUnitCardID
  {
    get { return _revealUnitCardID; }
  }

  public string RevealRuneCardID
  {
    get { return _revealRuneCardID; }
  }

  public string RevealGearCardId
  {
    get { return _revealGearCardId; }
  }

  /// <summary>
  /// Records each starburst's authored scale before any reveal runs, because a finished reveal
  /// leaves the starburst at scale 0. A null starburst gets Vector2.one. An unrecognised fanfare
  /// gets the normal starburst's scale, since GetStarburst falls back to it.
  /// </summary>
  private void Awake()
  {
    //initialize the starburst scales
    var fanfares = System.Enum.GetValues(typeof(RewardReveal.Fanfare));
    _initialStarburstScales = new Vector2[fanfares.Length];
    foreach(RewardReveal.Fanfare fanfare in fanfares)
    {
      var starburstToInitScale = GetStarburst(fanfare);
      Vector2 initialScale = Vector2.one;
      if(starburstToInitScale != null)
      {
        initialScale = starburstToInitScale.scale;
      }
      _initialStarburstScales[(int)fanfare] = initialScale;
    }
  }

  /// <summary>
  /// Precedence is unit id, then rune id, then gear id. A null or empty id falls through to the
  /// next kind, and a null callback for the chosen kind makes the click do nothing.
  /// </summary>
  private void OnDetailCardRequest(iGUIElement caller = null)
  {
    if(_revealUnitCardID != null)
    {
      if(_onUnitCardRequested != null)
        _onUnitCardRequested((int)_revealUnitCardID);
    }
    else if(!string.IsNullOrEmpty(_revealRuneCardID))
    {
      if(_onRuneCardRequested != null)
        _onRuneCardRequested(_revealRuneCardID);
    }
    else if(!string.IsNullOrEmpty(_revealGearCardId))
    {
      if(_onGearCardRequested != null)
        _onGearCardRequested(_revealGearCardId);
    }
  }

  private Vector2 GetOriginalFanfareScale(RewardReveal.Fanfare fanfare)
  {
    return _initialStarburstScales[(int)fanfare];
  }

  /// <summary>
  /// Prepares a possibly reused tile for a new reveal. Both reward images go back to scale 1
  /// because a previous reveal may have left one at 0. All three starbursts are hidden with
  /// rotation 0, and the revealing flag is cleared. Card ids, request callbacks and the detail
  /// button are left to the ConfigureFor methods.
  /// </summary>
  public void CommonConfiguration(OnRewardsRevealing revealedCallback, bool isUnit, Texture hiddenIconTexture, Texture revealedIconTexture, 
                                  RewardReveal.Fanfare revealFanfare, OnRewardsRevealing finishedRevealAnimationCallback)
  {
    NexusRewardImage.enabled = true;
    NexusRewardImage.image = hiddenIconTexture;
    NexusRewardImage.hoverImage = hiddenIconTexture;
    _revealedIconTexture = revealedIconTexture;
    _revealedCallback = revealedCallback;
    _isUnit = isUnit;
    _revealFanfare = revealFanfare;
    _finishedRevealAnimationCallback = finishedRevealAnimationCallback;
    _isRevealing = false;

    NexusRuneRewardImage.enabled = false;
    NexusRewardImage.setScale(1f);
    NexusRuneRewardImage.setScale(1f);
    ResetStarburst(NormalStarburst);
    ResetStarburst(NewlyOwnedStarburst);
    ResetStarburst(ChaserStarburst);

    NexusRevealObjectContainer.refreshRect();
  }

  /// <summary>
  /// Clears composite layer 0, which ConfigureForGear may have set a frame on, so a reused tile
  /// shows no frame. Rune and gear ids are not cleared, but the unit id still takes precedence in
  /// OnDetailCardRequest when it is non-null.
  /// </summary>
  public void ConfigureForUnits(int? revealUnitCardID, System.Action<int> onUnitCardRequested = null)
  {
    _revealUnitCardID = revealUnitCardID;
    _onUnitCardRequested = onUnitCardRequested;

    NexusRewardImage.SetLayer(0, null);

    if(onUnitCardRequested != null)
    {
      CardDetailButton.clickUpCallback = OnDetailCardRequest;
      CardDetailButton.enabled = true;
    }
  }

  /// <summary>
  /// Clears the unit id so the rune id wins in OnDetailCardRequest. A gear id left from earlier
  /// configuration is only used if this rune id is empty.
  /// </summary>
  public void ConfigureForRunes(string revealRuneCardID, System.Action<string> onRuneCardRequested = null)
  {
    _revealRuneCardID = revealRuneCardID;
    _onRuneCardRequested = onRuneCardRequested;
    _revealUnitCardID = null;

    if(onRuneCardRequested != null)
    {
      CardDetailButton.clickUpCallback = OnDetailCardRequest;
      CardDetailButton.enabled = true;
    }
  }

  /// <summary>
  /// Clears both unit and rune ids so the gear id is the one reported. The frame texture goes on
  /// composite layer 0 of the main reward image.
  /// </summary>
  public void ConfigureForGear(string revealGearCardID, Texture frameIcon, System.Action<string> onGearCardRequested = null)
  {
    _revealGearCardId = revealGearCardID;
    _onGearCardRequested = onGearCardRequested;
    _revealUnitCardID = null;
    _revealRuneCardID = null;

    NexusRewardImage.SetLayer(0, frameIcon);

    if(onGearCardRequested != null)
    {
      CardDetailButton.clickUpCallback = OnDetailCardRequest;
      CardDetailButton.enabled = true;
    }
  }

  void ResetStarburst(iGUIImage starburst)
  {
    starburst.setRotation(0.0f);
    starburst.enabled = false;
  }

  /// <summary>
  /// Uses the fanfare stored by CommonConfiguration.
  /// </summary>
  iGUIImage GetStarburst()
  {
    return GetStarburst(_revealFanfare);
  }

  /// <summary>
  /// Unknown fanfares log a warning and use the normal starburst, so callers always get the normal
  /// image rather than nothing.
  /// </summary>
  iGUIImage GetStarburst(RewardReveal.Fanfare fanfare)
  {
    switch (fanfare)
    {
      case RewardReveal.Fanfare.Normal:
        return NormalStarburst;
      case RewardReveal.Fanfare.NewlyOwned:
        return NewlyOwnedStarburst;
      case RewardReveal.Fanfare.Chaser:
        return ChaserStarburst;
      default:
        this.LogWarning("Unsupported Fanfare starburst type: " + fanfare.ToString());
        return NormalStarburst;
    }
  }

  AnimationParameters GetAnimationParameters()
  {
    switch (_revealFanfare)
    {
      case RewardReveal.Fanfare.Normal:
        return normalAnimationParams;
      case RewardReveal.Fanfare.NewlyOwned:
        return newlyOwnedAnimationParams;
      case RewardReveal.Fanfare.Chaser:
        return chaserAnimationParams;
      default:
        this.LogWarning("Unsupported Fanfare starburst type: " + _revealFanfare.ToString());
        return normalAnimationParams;
    }
  }

  /// <summary>
  /// Repeated calls return immediately while the flag is set. The revealed callback runs before any
  /// animation frame. The remaining pieces are refilled before the coroutine starts so completions
  /// are counted against a full list.
  /// </summary>
  public void Reveal()
  {
    if (IsRevealing)
      return;

    _isRevealing = true;
    if (_revealedCallback != null)
      _revealedCallback(this);
    ResetAnimation();
    StartCoroutine(PerformRevealAnimation(GetAnimationParameters()));
  }

  void ResetAnimation()
  {
    _remainingAnimationPieces = new List<AnimationPiece>();
    foreach(AnimationPiece piece in System.Enum.GetValues(typeof(AnimationPiece)))
      _remainingAnimationPieces.Add(piece);
  }

  /// <summary>
  /// Removing a piece that is not listed changes nothing. The callback fires only on a completion
  /// that leaves the list empty.
  /// </summary>
  void AnimationPieceCompleted(AnimationPiece piece)
  {
    _remainingAnimationPieces.Remove(piece);
    if (_remainingAnimationPieces.Count == 0 && _finishedRevealAnimationCallback != null)
      _finishedRevealAnimationCallback(this);
  }

  /// <summary>
  /// Starts the starburst alongside the image flip. Scale is the fraction of time left. For
  /// example, with 0.3s and a frame at 0.15s left, the scale is 0.5. A zero duration skips the loop
  /// and avoids dividing by zero. The explicit setScale calls after each loop pin the exact end
  /// values, because the last frame usually lands short of them.
  /// </summary>
  IEnumerator PerformRevealAnimation(AnimationParameters animParams)
  {
    StartCoroutine(AnimateStarburstForCelebration(animParams, GetStarburst()));

    float timeRemaining = animParams.ImageScaleDownTime;
    while (timeRemaining > 0f)
    {
      NexusRewardImage.setScale(timeRemaining / animParams.ImageScaleDownTime);
      timeRemaining -= Time.deltaTime;
      yield return null;
    }
    NexusRewardImage.setScale(0f);

    // The texture is swapped while the image is at scale 0, so the change is not seen. The image
    // returned, main or rune, is the one that grows back.
    iGUIImage imageToScaleUp = PerformReveal();
    timeRemaining = animParams.ImageScaleUpTime;
    while (timeRemaining > 0f)
    {
      imageToScaleUp.setScale(1f - (timeRemaining / animParams.ImageScaleUpTime));
      timeRemaining -= Time.deltaTime;
      yield return null;
    }
    imageToScaleUp.setScale(1f);

    AnimationPieceCompleted(AnimationPiece.PortraitFlip);
  }

  /// <summary>
  /// Rotation runs in its own coroutine and does not report completion. Only this coroutine reports
  /// the StarburstFlourish piece. The starburst stays hidden through the wait, then grows from 0 to
  /// its recorded scale, holds, shrinks back to 0 and is hidden again.
  /// </summary>
  IEnumerator AnimateStarburstForCelebration(AnimationParameters animParams, iGUIImage starburst)
  {
    StartCoroutine(RotateStarburst(animParams, starburst));

    Vector2 originalScale = GetOriginalFanfareScale(_revealFanfare);
    yield return new WaitForSeconds(animParams.StarburstWaitTime);
    starburst.enabled = true;
    float timeRemaining = animParams.StarburstScaleUpTime;
    while (timeRemaining > 0f)
    {
      starburst.setScale(originalScale * (1f - (timeRemaining / animParams.StarburstScaleUpTime)));
      timeRemaining -= Time.deltaTime;
      yield return null;
    }

    yield return new WaitForSeconds(animParams.StarburstHoldTime);

    timeRemaining = animParams.StarburstScaleDownTime;
    while (timeRemaining > 0f)
    {
      starburst.setScale(originalScale * ((timeRemaining / animParams.StarburstScaleDownTime)));
      timeRemaining -= Time.deltaTime;
      yield return null;
    }
    starburst.setScale(0f);
    starburst.enabled = false;

    AnimationPieceCompleted(AnimationPiece.StarburstFlourish);
  }

  /// <summary>
  /// The rotation goes linearly from the rotation value to near zero over the same total time as
  /// the starburst. For example, for the chaser it starts at 140 and reaches 70 after 1.625s of
  /// 3.25s. The last value set is slightly above zero, and ResetStarburst restores 0 on the next
  /// configuration.
  /// </summary>
  IEnumerator RotateStarburst(AnimationParameters animParams, iGUIImage starburst)
  {
    var totalTime = animParams.StarburstWaitTime + animParams.StarburstScaleUpTime + animParams.StarburstHoldTime + animParams.StarburstScaleDownTime;
    float timeRemaining = totalTime;
    while (timeRemaining > 0f)
    {
      starburst.setRotation((timeRemaining / totalTime) * animParams.StarburstRotationSpeed);
      timeRemaining -= Time.deltaTime;
      yield return null;
    }
  }

  /// <summary>
  /// _isUnit decides which image shows the revealed texture. The other image is disabled so only
  /// one is visible.
  /// </summary>
  iGUIImage PerformReveal()
  {
    if (_isUnit)
    {
      NexusRewardImage.enabled = true;
      NexusRuneRewardImage.enabled = false;
      NexusRewardImage.image = _revealedIconTexture;
      NexusRewardImage.hoverImage = _revealedIconTexture;
      return NexusRewardImage;
    }
    else
    {
      NexusRewardImage.enabled = false;
      NexusRuneRewardImage.enabled = true;
      NexusRuneRewardImage.image = _revealedIconTexture;
      NexusRuneRewardImage.hoverImage = _revealedIconTexture;
      return NexusRuneRewardImage;
    }
  }
}
