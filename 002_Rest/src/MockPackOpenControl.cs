/*
 * Plays a single unit's pack-opening reveal: a base object is hidden, grown, landed, and then the
 * unit prefab appears with rarity-specific effects and sound. InitializeAndPlay loads the first
 * unit prefab from the given handles, reads the next UnitDO from the domain's pack contents and
 * checks the serialized references; the sequence only runs when those checks pass. Steps chain
 * through iTweeniGUI oncomplete callbacks named by string and through camera transition callbacks.
 * packState and _lastState are shared: Update reacts when packState is changed from outside, while
 * each Switch method sets both so Update does not fire again. SkipToEnd and SwitchToEndLoop both
 * finish through CleanUpPackEndState and InvokeCompletionCallback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MockPackOpenControl : MonoBehaviour {
	/// <summary>
	/// Keys passed to CameraTransitionManager.BeginTransition: the primary view is entered at
	/// initialization, and one of the two end views is entered after the pack explosion.
	/// </summary>
	private const string PRIMARY_CAMERA_KEY = "PackOpeningScreenView";
	private const string SECONDARY_CAMERA_KEY = "PackOpeningScreenEndView";
	private const string SECONDARY_CAMERA_TALL_KEY = "PackOpeningScreenEndView_tall";
	// Size of mesh that will cause the secondary end camera to switch to the "tall" version.  This value is
	// roughly equal to the Z coord of the red or blue stripe on the unit prefab
	private const float TALL_CAMERA_HEIGHT = 3.0f;
	private const float TOP_UI_FADE_TIME_SECONDS = 1.0f;
	
	/// <summary>
	/// When true, SwitchToStart immediately starts the intro chain; otherwise the start state is
	/// only set up. Play sets it and Stop clears it.
	/// </summary>
	public bool m_autoPlay = false;
	public bool m_isComplete = false;
	
	/// <summary>
	/// Gates Update. It is false when any required reference is missing, and also after the
	/// complete state or Stop.
	/// </summary>
	private bool _ready = true;
	/// <summary>
	/// Set by SkipToEnd so that the camera-transition callback DelayStartToClose does not restart
	/// the closing chain. SwitchToStart resets it.
	/// </summary>
	private bool _skipped = false;
	private GameObject _currentUnitPrefab = null;
	/// <summary>
	/// Compared with TALL_CAMERA_HEIGHT to choose the end camera. Renderer bounds are in world
	/// space, so the unit's position affects the value. For example, a max corner of (0, 3.2, 1)
	/// gives a magnitude of about 3.35, which selects the tall view.
	/// </summary>
	private float _smrBoundsMaxMagnitude = 0.0f;
	public ResourceHandle currentUnitPrefabHandle;
	private	UnitDO							_currentUnitDO = null;
	/// <summary>
	/// Index into the domain's unit list. InitializeAndPlay reads the entry at this index and then
	/// advances it, and Cleanup resets it to 0.
	/// </summary>
	private int m_currentUnitIndex = 0;
	private ResourceHandle[]	_resourceHandles;

	public MockPackOpenState packState;
	private MockPackOpenState _lastState;
	
	public ParticleSystem vfx_packExplosion;
	public ParticleSystem vfx_characterRoulette;
	public GameObject vfx_characterRouletteStrobe;
	public ParticleSystem vfx_baseExplodeIn;
	public ParticleSystem vfx_lvl_lightning;
	public GameObject vfx_pack_open_current;
	public GameObject[] vfx_pack_open_rarity;
	public GameObject fx_placeunit_noLoop_pre;
	/// <summary>
	/// Alpha offsets added to the effect start colors. Tiers 1 to 4 use x, y, z and w in turn, and
	/// tier 5 reuses w.
	/// </summary>
	public Vector4 fx_tier_offset = new Vector4(0f, 0.1f, 0.2f, 0.4f);
	private Color vfx_baseExplodeInStartColor;
	private Color vfx_lvl_lightningStartColor;

	public GameObject PackBase;
	private Animator _animBase;
	public GameObject LeverObject;
	public GameObject LeverRotatePoint;
	public GameObject packBaseLanded;
	public GameObject charLandedPos;
	
	public GameObject cubeLookAtClosingBase;
	public GameObject cubeLookAtLandedBase;
	public int tier = 1;
	public Vector3 hiddenBaseScale = new Vector3(0.1f,0.1f,0.1f);
	public Vector3 visibleBaseScale = new Vector3(0.8f,0.8f,0.8f);
	public Vector3 landedBaseScale = new Vector3(0.65f,0.65f,0.65f);
	public Vector3 hiddenBasePos = new Vector3(0,-1.5f,0);
	/// <summary>
	/// x is the wait before closing, y is the wait after the grow tween before landing, and z is
	/// the delay before the landed-scale tween whose completion enters the end loop.
	/// </summary>
	public Vector4 delayTimings = new Vector4(1f, 2f, 2f, 1f);
	public Vector3 visibleBasePos = new Vector3(0,1.5f,0);
	private Quaternion visibleBaseRot = Quaternion.identity;
	
	public Texture roleIconTxr_targetAll;
	public Texture roleIconTxr_targetColumn;
	public Texture roleIconTxr_targetSingle;
	public UnitRoleIconEnum unitRole = UnitRoleIconEnum.Ico_Role_TargetAll;
	public SkinnedMeshRenderer roleMesh;
	private Material _roleMaterial = null;
	
	public SkinnedMeshRenderer baseMesh;
	private Material _baseTierMaterial = null;
	public Texture2D baseTextureDefault;
	public Texture[] baseTierTextures;
	
	private GameObject _delayObject = null;
	/// <summary>
	/// Tween argument table shared by the Base* helpers. It is replaced with a new table on every
	/// call.
	/// </summary>
	private Hashtable ht = new Hashtable();
	
	/// <summary>
	/// Caller's completion action. It runs at most once and is then cleared.
	/// </summary>
	private System.Action _stepCompleteCallback = null;
	public string BaseLandAudioClip;
	public float VolumeBaseLandAudioClip = 1f;
	public string CharAppearAudioClip;
	public float VolumeCharAppearAudioClip = 1f;
	
	private Color m_tempColor = new Color();
	
	void Start(){
		// The scene-placed pose of the base becomes the visible pose, so it must be captured
		// before BaseMoveDown moves the base away.
		visibleBasePos = PackBase.transform.position;
		visibleBaseRot = PackBase.transform.rotation;
		
		if(vfx_pack_open_rarity.Length>0){
			for (var v = 0; v < vfx_pack_open_rarity.Length; v++) {
				vfx_pack_open_rarity[v].SetActive(false);
			}
		
		}
		// With a zero tween time this snaps the base to the hidden position. The base then stays
		// deactivated until InitializeAndPlay runs.
		BaseMoveDown();
		
		Activate(false);
	}
	
	public void Activate(bool active)
	{
		PackBase.SetActive(active);
		packBaseLanded.SetActive(active);
	}
	
	public void InitializeAndPlay(ResourceHandle[] handles,Action callback = null){
		if(handles == null)
		{
			Debug.LogWarning("[PackOpenControl] Unable to initialize pack opening without unit resource handles.");
			return;
		}
		
		_resourceHandles = handles;
		// The camera transition starts before validation, so it happens even when the sequence
		// later refuses to run.
		CameraTransitionManager.Instance.BeginTransition(PRIMARY_CAMERA_KEY, Camera.main, null, null);

		// Created once and reused as the dummy tween target for PlayDelay timers.
		if(_delayObject == null){
			_delayObject = new GameObject("delayObject");
		}
		_stepCompleteCallback = callback;
		_ready = true;

		// Any missing reference, or an empty handle or texture array, leaves _ready false. Update
		// then ignores packState and SwitchToStart is not called, but a non-empty handle array is
		// still loaded below.
		if(PackBase == null || packBaseLanded == null ||
			cubeLookAtClosingBase == null || cubeLookAtLandedBase == null ||
			vfx_baseExplodeIn == null || vfx_lvl_lightning == null ||
			vfx_pack_open_rarity == null || fx_placeunit_noLoop_pre == null ||
			roleMesh == null || _resourceHandles.Length < 1 || baseTierTextures.Length < 1){

			_ready = false;
		}
		
		if(_resourceHandles.Length > 0)
		{
			// Only the first handle is loaded here. The UnitDO is taken from a separate list using
			// m_currentUnitIndex, not the handle index.
			currentUnitPrefabHandle = _resourceHandles[0];
			_currentUnitPrefab = currentUnitPrefabHandle.Get() as GameObject;
			_currentUnitPrefab.SetActive(true);
			
			
			SkinnedMeshRenderer smr = _currentUnitPrefab.GetComponentInChildren<SkinnedMeshRenderer>();
			if(smr != null)
			{
				// If the prefab has no SkinnedMeshRenderer, the previous value stays (0 at first),
				// and the standard end camera is chosen.
				_smrBoundsMaxMagnitude = smr.bounds.max.magnitude;
			}
			
			
			List<UnitDO> unitList = Injector.Instance.Get<Domain>().PackContents.Units;
			// The post-increment reads the current index and then advances it. On a first call
			// this reads element 0 and leaves the index at 1. A list shorter than the index
			// throws.
			this._currentUnitDO = unitList[this.m_currentUnitIndex++];
		}

		if(_ready == true){
			_animBase = PackBase.GetComponent<Animator>();
			
			// Renderer.material returns an instance owned by this renderer, so texture changes
			// here do not touch the shared asset.
			_roleMaterial = roleMesh.material;
			_baseTierMaterial = baseMesh.material;
			
			// Original start colors are cached so that tier offsets are always added to these
			// values instead of piling up across calls.
			vfx_baseExplodeInStartColor = vfx_baseExplodeIn.startColor;
			vfx_lvl_lightningStartColor = vfx_lvl_lightning.startColor;
			
			// A zero tint under an additive shader makes the role icon add no light.
			_roleMaterial.shader = Shader.Find("Particles/Additive");
			_roleMaterial.SetColor("_TintColor", new Color(0f, 0f, 0f, 0f));
			
			SwitchToStart();
			GetRoleFromUnitPrefab();
		}
	}
	
	void Update(){
		if(_ready == true){
			// Acts only when packState has changed since the last frame, so each external state
			// change runs its Switch method once.
			if (_lastState != packState) {
				switch(packState){
					case MockPackOpenState.startIdle:
						SwitchToStart();
					break;
					case MockPackOpenState.closing:
						SwitchToClosing();
					break;
					case MockPackOpenState.landing:
						SwitchToLanding();
					break;
					case MockPackOpenState.endIdle:
						SwitchToEndLoop();
					break;
					case MockPackOpenState.complete:
						_ready = false;
					break;
				}
			}
			_lastState = packState;
		}
	}

	public void PullLever(float pullPct){
		pullPct = Mathf.Clamp(pullPct,0,1);
		// Maps 0..1 onto -60..100 degrees around the local Y axis. For example, a pull of 0.5
		// gives 0.5*160-60 = 20 degrees. Out-of-range input is clamped first.
		float lever_rotation_z = pullPct*160-60;
		LeverRotatePoint.transform.localRotation = Quaternion.Euler(0,lever_rotation_z,0);
	}
	
	public void Play(){
		m_autoPlay = true;
		SwitchToStart();
	}
	
	/// <summary>
	/// Ends the sequence: Update stops reacting and the base objects are hidden. The completion
	/// callback is not invoked here.
	/// </summary>
	public void Stop(){
		m_autoPlay = false;
		m_isComplete = true;
		_ready = false;
		packState = MockPackOpenState.complete;
		Activate(false);
	}
	
	private void SetBaseTextureFromRarity(){
		// Rarity is 1-based, so rarity 3 uses baseTierTextures[2]. A rarity of 0 or one above the
		// array length throws.
		_baseTierMaterial.SetTexture("_MainTex",baseTierTextures[_currentUnitDO.UnitDef.Rarity-1]);
	}
	
	public void SetRoleTexture(UnitRoleIconEnum role){
		switch(role){
			case UnitRoleIconEnum.Ico_Role_TargetAll:
				_roleMaterial.SetTexture("_MainTex",roleIconTxr_targetAll);
				break;
			case UnitRoleIconEnum.Ico_Role_TargetColumn:
				_roleMaterial.SetTexture("_MainTex",roleIconTxr_targetColumn);
				break;
			case UnitRoleIconEnum.Ico_Role_TargetSingle:
				_roleMaterial.SetTexture("_MainTex",roleIconTxr_targetSingle);
				break;
		}
	}
	
	private void GetRoleFromUnitPrefab(){
		// The checks run in order and a later match wins, so a name containing both "mw" and "sw"
		// gets the single-target icon. A name with no match leaves the texture unchanged.
		if(_currentUnitPrefab.name.Contains("mw")){
			SetRoleTexture(UnitRoleIconEnum.Ico_Role_TargetColumn);
		}
		if(_currentUnitPrefab.name.Contains("tw")){
			SetRoleTexture(UnitRoleIconEnum.Ico_Role_TargetAll);
		}
		if(_currentUnitPrefab.name.Contains("sw")){
			SetRoleTexture(UnitRoleIconEnum.Ico_Role_TargetSingle);
		}
	}
	
	private void SetFxStrengthFromTier(){
		// Only the alpha offset takes effect because m_tempColor starts at all zeros. For example,
		// tier 2 with y = 0.1 raises both start alphas by 0.1. A tier outside 1..5 changes
		// nothing.
		switch(tier){
			case 1:
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.x);
			vfx_lvl_lightning.startColor = vfx_lvl_lightningStartColor + m_tempColor;
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.x);
			vfx_baseExplodeIn.startColor = vfx_baseExplodeInStartColor + m_tempColor;
			break;
			case 2:
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.y);
			vfx_lvl_lightning.startColor = vfx_lvl_lightningStartColor + m_tempColor;
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.y);
			vfx_baseExplodeIn.startColor = vfx_baseExplodeInStartColor + m_tempColor;
			break;
			case 3:
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.z);
			vfx_lvl_lightning.startColor = vfx_lvl_lightningStartColor + m_tempColor;
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.z);
			vfx_baseExplodeIn.startColor = vfx_baseExplodeInStartColor + m_tempColor;
			break;
			case 4:
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.w);
			vfx_lvl_lightning.startColor = vfx_lvl_lightningStartColor + m_tempColor;
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.w);
			vfx_baseExplodeIn.startColor = vfx_baseExplodeInStartColor + m_tempColor;
			break;
			case 5:
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.w);
			vfx_lvl_lightning.startColor = vfx_lvl_lightningStartColor+m_tempColor;
			m_tempColor = new Color(m_tempColor.r,m_tempColor.b,m_tempColor.g,fx_tier_offset.w);
			vfx_baseExplodeIn.startColor = vfx_baseExplodeInStartColor+m_tempColor;
			break;
		}
	}

	private void InvokeCompletionCallback()
	{
		if(_stepCompleteCallback != null)
		{
			_stepCompleteCallback();
			_stepCompleteCallback = null;
		}
	}

	// MAIN STATE CHANGES
	private void SwitchToStart(){
		// Resets the scene to the idle pre-open look: default base texture, strobe on, unit and
		// landing effects hidden, and all particle systems stopped.
		_baseTierMaterial.SetTexture("_MainTex",baseTextureDefault);
		vfx_characterRouletteStrobe.SetActive(true);
		fx_placeunit_noLoop_pre.SetActive(false);
		_currentUnitPrefab.SetActive(false);
		vfx_pack_open_current.SetActive(false);
		
		vfx_packExplosion.Stop();
		vfx_baseExplodeIn.Stop();
		vfx_lvl_lightning.Stop();
		vfx_characterRoulette.Stop();
		
		// Setting both fields keeps Update from seeing a change and calling SwitchToStart again.
		packState = _lastState = MockPackOpenState.startIdle;
		_animBase.SetBool("Close",false);
		
		Activate(true);

		if(m_autoPlay == true){
			BaseShrink();
			PlayIntro();
		}
		// Runs in both branches and snaps the base to the hidden position with a zero-time tween.
		BaseMoveDown();
		_skipped = false;
	}

	private void PlayIntro(){
		vfx_characterRoulette.Play();
		AudioPoolSystem.Instance.PlayPackOpeningShuffleClip();
		
		// Waits the roulette particle duration, then calls IntroToStart by name on this
		// gameObject.
		PlayDelay("IntroToStart",vfx_characterRoulette.duration);
	}
	
	private void IntroToStart(){
		vfx_packExplosion.Play();
		
		// DelayStartToClose runs when the camera transition completes, and that continues the
		// chain toward closing.
		if (_smrBoundsMaxMagnitude > TALL_CAMERA_HEIGHT)
			CameraTransitionManager.Instance.BeginTransition(SECONDARY_CAMERA_TALL_KEY, Camera.main, null, DelayStartToClose);
		else
			CameraTransitionManager.Instance.BeginTransition(SECONDARY_CAMERA_KEY, Camera.main, null, DelayStartToClose);
	}

	private void DelayStartToClose(){
		// After SkipToEnd, the pending camera callback must not start the closing sequence.
		if(_skipped)
			return;
		PlayDelay("SwitchToClosing",delayTimings.x);
	}
	
	private void SwitchToClosing(){
		fx_placeunit_noLoop_pre.SetActive(false);
		_currentUnitPrefab.SetActive(false);
		vfx_pack_open_current.SetActive(false);
		
		vfx_baseExplodeIn.Play();
		vfx_lvl_lightning.Play();
		
		packState = _lastState = MockPackOpenState.closing;
		_animBase.SetBool("Close",true);
		// The grow tween completes into DelayCloseToLand, which after delayTimings.y calls
		// SwitchToLanding.
		BaseGrow("DelayCloseToLand");
		
		BaseMoveUp();
		
		AudioPoolSystem.Instance.PlayPackOpeningSequence();
	}
	
	private void DelayCloseToLand(){
		PlayDelay("SwitchToLanding",delayTimings.y);
	}
	
	private void SwitchToLanding(){
		vfx_characterRouletteStrobe.SetActive(false);
		
		SetBaseTextureFromRarity();
		fx_placeunit_noLoop_pre.SetActive(false);
		_currentUnitPrefab.SetActive(false);
		vfx_pack_open_current.SetActive(false);
		
		vfx_baseExplodeIn.Stop();
		vfx_lvl_lightning.Play();
		
		packState = _lastState = MockPackOpenState.landing;
		_animBase.SetBool("Close",true);
		// Two tweens run on PackBase at once. The scale tween starts after delayTimings.z and
		// completes into SwitchToEndLoop, while BaseLand moves the base and completes into
		// ShowLandingDust.
		BaseScaleForLand("SwitchToEndLoop",delayTimings.z);
		BaseLand();
	}
	
	private void ShowLandingDust(){
		fx_placeunit_noLoop_pre.SetActive(true);
	}

	public bool IsReadyForSkipToEnd()
	{
		// SkipToEnd relies on CleanUpPackEndState, which logs an error and does nothing when
		// either of these is null.
		return _currentUnitDO != null && _currentUnitPrefab != null;
	}

	public void SkipToEnd(bool skipVisualTransition = false)
	{
		_skipped = true;

		AudioPoolSystem.Instance.StopPackOpeningShuffleClip();
		AudioPoolSystem.Instance.StopPackOpeningSequence();

		// Stopping these tweens prevents pending oncomplete names such as SwitchToClosing or
		// SwitchToEndLoop from firing after the skip.
		iTweeniGUI.Stop(PackBase);
		if(_delayObject != null) iTweeniGUI.Stop(_delayObject);

		if(!skipVisualTransition)
		{
			// The camera callback DelayStartToClose returns early here because _skipped is already
			// set.
			vfx_packExplosion.Play();

			if (_smrBoundsMaxMagnitude > TALL_CAMERA_HEIGHT)
				CameraTransitionManager.Instance.BeginTransition(SECONDARY_CAMERA_TALL_KEY, Camera.main, null, DelayStartToClose);
			else
				CameraTransitionManager.Instance.BeginTransition(SECONDARY_CAMERA_KEY, Camera.main, null, DelayStartToClose);
		}
		PackBase.transform.localScale = hiddenBaseScale;
		
		Debug.Log("SkipToEnd CleanUpPackEndState");
		// Reveals the unit unless the state is already endIdle.
		CleanUpPackEndState();
		
		InvokeCompletionCallback();
	}
	
	private void SwitchToEndLoop(){
		_animBase.SetBool("Close",true);
		CleanUpPackEndState();
		
		BaseShrink();
		// The callback runs before the base is moved down and before swipe rotation is enabled
		// below.
		InvokeCompletionCallback();
		BaseMoveDown();
		
		if(_currentUnitPrefab != null)
		{
			UnitActionsController unitActionsController = _currentUnitPrefab.GetComponent<UnitActionsController>();
			if(unitActionsController != null)
			{
				unitActionsController.interactionHandler.SwipeRotationEnabled = true;
			}
		}
	}
	
	private void CleanUpPackEndState(){
		if(_currentUnitDO == null)
		{
			Log.Error("_currentUnitDO is null");
			return;
		}
		
		if(_currentUnitPrefab == null)
		{
			Log.Error("_currentUnitPrefab is null");
			return;
		}
		
		// Makes the reveal run once. A skip after the natural end, or the reverse, finds endIdle
		// and does nothing.
		if(packState != MockPackOpenState.endIdle){
			// Chooses the rarity effect object, and the next lines activate it together with the
			// unit.
			SwitchCurrentBaseRarity(_currentUnitDO.UnitDef.Rarity);
			
			_currentUnitPrefab.SetActive(true);
			vfx_pack_open_current.SetActive(true);

			switch (_currentUnitDO.UnitDef.Rarity)
			{
				case 1: 
					AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.PackOpeningLevelUpCommon, true);
					break;
				case 2: 
					AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.PackOpeningLevelUpUncommon, true);
					break;
				case 3: 
					AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.PackOpeningLevelUpRare, true);
					break;
				case 4:
					AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.PackOpeningLevelUpEpic, true);
					break;
				case 5: 
					AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.PackOpeningLevelUpLegendary, true);
					break;
				case 6: 
					AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.PackOpeningLevelUpMythic, true);
					break;
				default: 
					Debug.LogWarning("Rarity not found: " + _currentUnitDO.UnitDef.Rarity);
					break;
            }

			// The prefab must carry both components, or these calls throw.
			_currentUnitPrefab.GetComponent<UnitInteractionHandler>().PlayMeleeAnimation();
			_currentUnitPrefab.GetComponent<UnitCharacterBase>().OrientBaseToZAxis();
			
			vfx_baseExplodeIn.Stop();
			vfx_lvl_lightning.Stop();
			
			packState = _lastState = MockPackOpenState.endIdle;

			// Places the revealed unit at the landed character marker.
			_currentUnitPrefab.transform.position = charLandedPos.transform.position;
			_currentUnitPrefab.transform.localRotation = charLandedPos.transform.localRotation;
			BaseMoveDown();
		}
	}

	// NOT IN USE ONLY FOR MOCK TEST
	private void SwitchStartLoopAgain(){
		if(_currentUnitPrefab != null)
		{
			_currentUnitPrefab.SetActive(false);
		}
		
		// Advances the index until it reaches the handle count. With 3 handles, index 1 becomes 2
		// and loads handle 2, while index 2 becomes 3 and calls Stop.
		if(m_currentUnitIndex <= _resourceHandles.Length-1){
			m_currentUnitIndex++;
		}

		if(m_currentUnitIndex >= _resourceHandles.Length){ // playthru complete
			Stop();
		}else{
			currentUnitPrefabHandle = _resourceHandles[m_currentUnitIndex];
			_currentUnitPrefab = currentUnitPrefabHandle.Get() as GameObject;
			// Unlike InitializeAndPlay, this reads the bounds' maximum Y rather than the
			// magnitude.
			_smrBoundsMaxMagnitude = _currentUnitPrefab.GetComponentInChildren<SkinnedMeshRenderer>().bounds.max.y;
			GetRoleFromUnitPrefab();
			SetFxStrengthFromTier();
			PlayDelay("SwitchToStart",0f);
		}
	}
	
	
	
	// ANIM TRANSITIONS
	
	private Hashtable delayht;
	/// <summary>
	/// Tweens the dummy object's x over delay seconds purely to get a timed callback to
	/// nextFunctionName on this gameObject. The motion itself is irrelevant.
	/// </summary>
	private void PlayDelay(string nextFunctionName, float delay = 0.5f){
		delayht = new Hashtable();
		delayht.Add("x", delay);
		delayht.Add("time",delay);
		delayht.Add("easetype", iTweeniGUI.EaseType.easeInOutCirc);
		delayht.Add("onCompleteTarget", gameObject);
		delayht.Add("oncomplete", nextFunctionName);
		iTweeniGUI.MoveTo(_delayObject, delayht);
	}
	
	private void BaseShrink(){
		PackBase.transform.localScale = hiddenBaseScale;
	}

	/// <summary>
	/// The onCompleteTarget and oncomplete entries make iTweeniGUI call nextFunctionName on this
	/// object when scaling ends.
	/// </summary>
	private void BaseGrow(string nextFunctionName, float delay = 0){
		ht = new Hashtable();
		ht.Add("scale", visibleBaseScale);
		ht.Add("speed", 2.5);
		ht.Add("delay", delay);
		ht.Add("easetype", iTweeniGUI.EaseType.spring);
		ht.Add("onCompleteTarget", gameObject);
		ht.Add("oncomplete", nextFunctionName);
		iTweeniGUI.ScaleTo(PackBase, ht);
	}
	
	private void BaseScaleForLand(string nextFunctionName, float delay = 0){
		ht = new Hashtable();
		ht.Add("scale", landedBaseScale);
		ht.Add("speed", 2.5);
		ht.Add("delay", delay);
		ht.Add("easetype", iTweeniGUI.EaseType.easeInOutCirc);
		ht.Add("onCompleteTarget", gameObject);
		ht.Add("oncomplete", nextFunctionName);
		iTweeniGUI.ScaleTo(PackBase, ht);
	}
	
	private void BaseMoveUp(){
		// Sets the visible pose directly, then issues a zero-time MoveTo on the base.
		PackBase.transform.position = visibleBasePos;
		PackBase.transform.rotation = visibleBaseRot;
		
		ht = new Hashtable();
		ht.Add("time",0);
		ht.Add("easetype", iTweeniGUI.EaseType.spring);
		iTweeniGUI.MoveTo(PackBase, ht);
	}
	
	private void BaseLand(){
		ht = new Hashtable();
		// Moves toward the landed marker while turning to face cubeLookAtLandedBase over 0.5
		// seconds.
		ht.Add("position", packBaseLanded.transform.position);
		ht.Add("looktarget", cubeLookAtLandedBase.transform.position);
		ht.Add("looktime", 0.5);
		ht.Add("speed", 2.5);
		ht.Add("easetype", iTweeniGUI.EaseType.easeInCubic);
		ht.Add("onCompleteTarget", gameObject);
		ht.Add("oncomplete", "ShowLandingDust");
		iTweeniGUI.MoveTo(PackBase, ht);
	}
	
	private void BaseMoveDown(){
		ht = new Hashtable();
		// A zero time makes this a snap to hiddenBasePos while facing cubeLookAtClosingBase.
		ht.Add("position",hiddenBasePos);
		ht.Add("looktarget",cubeLookAtClosingBase.transform.position);
		ht.Add("time",0);
		ht.Add("easetype", iTweeniGUI.EaseType.easeInOutCirc);
		iTweeniGUI.MoveTo(PackBase, ht);
	}
	
	public void Cleanup(){
		if(_currentUnitPrefab != null){
			iTweeniGUI.Stop(_currentUnitPrefab.gameObject);
			_currentUnitPrefab = null;
		}

		// Resetting the index makes the next InitializeAndPlay read the first UnitDO again.
		m_currentUnitIndex = 0;
	}
	
	public void SwitchCurrentBaseRarity(int rar){
		for (var v = 0; v < vfx_pack_open_rarity.Length; v++) {
			vfx_pack_open_rarity[v].SetActive(false);
		}
		
		// Rarity is 1-based, so rarity 2 selects element 1. This only chooses the object; the
		// caller activates it.
		vfx_pack_open_current = vfx_pack_open_rarity[rar-1];
	}
	
	public string FindUnitRarityFromBaseName(){
		string rarity_base_numbers = "1";
		string return_rarity = string.Empty;
		
		UnitCharacterBase characterBase = _currentUnitPrefab.GetComponent<UnitCharacterBase>();
		GameObject unit_faction_icon = characterBase.UnitFactionIcon;
		
		// Strips the prefix and suffix from the faction icon's name. For example,
		// "prefab.charbase_t3_pre" becomes "3", which maps to "Rare", and any unrecognized
		// remainder falls back to "Common".
		rarity_base_numbers = unit_faction_icon.name.Replace("prefab.charbase_t",string.Empty);
		rarity_base_numbers = rarity_base_numbers.Replace("_pre",string.Empty);
		
		switch(rarity_base_numbers) {
			case "1":
				return_rarity = "Common";
				break;
			
			case "2":
				return_rarity = "Uncommon";
				break;
			
			case "3":
				return_rarity = "Rare";
				break;
			
			case "4":
				return_rarity = "Epic";
				break;
			
			case "5":
				return_rarity = "Legendary";
				break;
				
			default:
				return_rarity = "Common";
				break;
		}
		
		return return_rarity;
		
	}
}
