/*
 * Plays the game's music, ambient loop and one-shot sound effects from one component. Music runs
 * on two looping AudioSources that Update crossfades. Callers only set DesiredMusicMode; when it
 * differs from CurrentMusicMode, Update picks a clip for the new mode, swaps which source is
 * current, and fades the new source in while the old one fades out. Effects come from a fixed pool
 * of AudioSources added in Start, so Start must run before any effect is played. Mute flags for
 * music and effects are loaded from and saved to LocalPrefs. In Android, iOS and web player
 * builds, a coroutine polls for audio from other apps and silences the listener while it plays.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioPoolSystem : MonoBehaviour, ILoggable, ILifecycleAware
{
	[Inject]
	private CoroutineCreator _coroutineCreator;

	/// <summary>
	/// Prefab name that Instance passes to the Injector when it first resolves the singleton.
	/// </summary>
	public const string AUDIO_POOL_PREFAB_NAME = "prefab.audio_pool";
	/// <summary>
	/// Size of the effect pool. At most this many effects play at once, and PlaySoundEffect scans
	/// every entry on each call.
	/// </summary>
	const int fXPoolSize = 20;
	
	/// <summary>
	/// True only while LoadOptionsFromLocalPrefs runs, so the toggles it triggers do not write the
	/// loaded values straight back.
	/// </summary>
	bool isLoadingPrefs=false;
	
	bool MuteMusic=false; 
	
	bool MuteSFX=false; 
	
	
	/// <summary>
	/// Invalid is the starting mode and also a restart marker. Setting CurrentMusicMode to Invalid
	/// makes it differ from DesiredMusicMode, so the next Update restarts music for the desired
	/// mode even if that mode has not changed.
	/// </summary>
	public enum MusicMode {
		Invalid, UI, PreCombat, Combat, Victory, Defeat, PackOpening
	};
	
	/// <summary>
	/// Set by the Start*Music and PlayCombat* methods. Update compares it with CurrentMusicMode
	/// each frame and switches when they differ.
	/// </summary>
	public MusicMode DesiredMusicMode = MusicMode.Invalid;
	public MusicMode CurrentMusicMode = MusicMode.Invalid;
	
	/// <summary>
	/// Always one of the two music sources: the one fading in. Update swaps it on each mode change,
	/// and SetMusicVolume uses it to decide which source gets the fade-in volume.
	/// </summary>
	public AudioSource CurrentMusicSource;
	public AudioSource MusicAudioSource1;
	public AudioSource MusicAudioSource2;
	public AudioSource AmbientAudioSource;
	
	public static string MUSIC_MUTE_KEY = "MuteMusic";
	public static string SFX_MUTE_KEY = "MuteSFX";
		
	
	
	
	
	public AudioClip preCombatMusicClip;
	/// <summary>
	/// Update picks one of these at random each time the mode switches to Combat.
	/// </summary>
	public AudioClip[] combatMusicClips = new AudioClip[2];
	/// <summary>
	/// Update picks one of these at random for UI mode and avoids repeating the last pick when more
	/// than one clip exists.
	/// </summary>
	public AudioClip[] UiMusicClips; 
	AudioClip _prevUIAudioClip = null;
	
	/// <summary>
	/// Multiplier on the per-second fade rate in Update. At 1 a crossfade takes about one second;
	/// at 2 it takes about half a second.
	/// </summary>
	public float musicFadeScale = 1.0f;

	public AudioClip tavernAmbientClip;
	
	static private AudioPoolSystem _instance = null;
	/// <summary>
	/// Seconds left before CurrentMusicSource starts. Update counts it down and calls Play when it
	/// reaches zero. Only UI mode sets a nonzero delay.
	/// </summary>
	float _currentMusicPlayDelay=0;
	
	public AudioClip uIButtonClickClip;
	public AudioClip uIBigButtonClickClip;
	public AudioClip combatDefeatClip;
	public AudioClip combatVictoryClip;
	public AudioClip tavernTransitionClip;
	public AudioClip toCombatTransitionClip;
	public AudioClip toPreCombatTransitionClip;
	
	public AudioClip epicPackOpenClip;
	public AudioClip epicPackOpenExplosionClip;
	
	public AudioClip unitPlaceFailClip;
	
	public AudioClip[] levelUpClips = new AudioClip[4];

	public AudioClip[] unitPickupClips = new AudioClip[2];
	public AudioClip[] unitPlaceClips = new AudioClip[2];
	
	
	public AudioClip[] uiCoinSounds;
	
	public AudioClip[] uiCoinBurstSounds;
	public AudioClip[] uiGemBurstSounds;
	public AudioClip uiClosePopup;
	public AudioClip uiHomeButton;
	public AudioClip uiError;
	public AudioClip pveMapOpen;
	public AudioClip pveNodeSelected;
	public AudioClip PveNodeTrans;
	public AudioClip unitDetailsSelected;
	public AudioClip battleInfoOpen;
	public AudioClip battleInfoClose;
	public AudioClip PackOpeningShuffleClip;
	public AudioClip PackOpeningSequenceClip;
	public AudioClip PackOpeningAmbientClip;
	public AudioClip StoreOpenClip;
	
	
	public AudioClip StaminaRefreshClip;
	public AudioClip NewMapClip;
	public AudioClip QuestCompletedClip;
	public AudioClip UIHelpClip;
	public AudioClip UIInfoClip;
	public AudioClip UITabClip;
	public AudioClip UICombineClip;
	public AudioClip RunePickupClip;
	public AudioClip RunePlaceClip;
	public AudioClip EventBonusClip;
	public AudioClip FactionBonusClip;
	public AudioClip CombatSpeedClip;
	public AudioClip RuneBonusClip;
	public AudioClip RuneActivationClip;
	public AudioClip MissionClaimedClip;
	public AudioClip PVPEventRewardClip;
	
	//** Combat
	public AudioClip CombatInitDown;
	public AudioClip CombatPowerDown;
	public AudioClip CombatPowerUp;
	public AudioClip CombatStun;
	public AudioClip CombatCurse;
	public AudioClip CombatCritical;
	public AudioClip CombatHeal;
	public AudioClip CombatCriticalCharge;

	//** UI Tallies	
	public AudioClip UITallyBonus;
	public AudioClip UITallyWin;
	public AudioClip UITallyLoss;
	public AudioClip UITallyGem;
	
	public AudioClip UITallyWinFirst;
	public AudioClip UITallyWin1;
	public AudioClip UITallyWin2;
	public AudioClip UITallyWinLast;
	
	public AudioClip UITallyLossFirst;
	public AudioClip UITallyLoss1;
	public AudioClip UITallyLoss2;
	public AudioClip UITallyLossLast;

	//** Pack Opening
	public AudioClip PackOpeningLevelUpCommon;
	public AudioClip PackOpeningLevelUpUncommon;
	public AudioClip PackOpeningLevelUpRare;
	public AudioClip PackOpeningLevelUpEpic;
	public AudioClip PackOpeningLevelUpLegendary;
	public AudioClip PackOpeningLevelUpMythic;
	
	//** Combine
	public AudioClip CombineCrit_1_5;
	public AudioClip CombineCrit_6_10;
	public AudioClip CombineCrit_11_15;
	public AudioClip CombineCrit_16_20;
	
	//** Consume
	public AudioClip ConsumeTier2;
	public AudioClip ConsumeTier3;	
	public AudioClip ConsumeTier4;
	
	//** Level Up
	public AudioClip LevelUp_1_10;
	public AudioClip LevelUp_11_20;
	public AudioClip LevelUp_21_30;
	public AudioClip LevelUp_40;
	
	//** Fortification
	public AudioClip FortifyDropUnit;
	public AudioClip FortifyTallyLoop;
	public AudioClip FortifyTallyEnd;
	public AudioClip UISellGear;
	public AudioClip UIEquipGear;
	public AudioClip UIUnlockTomeSlot;
	public AudioClip UIUseTome;

	/// <summary>
	/// PlayFortifyDropUnitInPowerSlot and PlayFortifyDropUnitInHealthSlot index these at random, so
	/// each array needs at least one clip assigned before those methods are called.
	/// </summary>
	public AudioClip[] FortifyDropUnitInPowerSlot= new AudioClip[0];
	public AudioClip[] FortifyDropUnitInHealthSlot= new AudioClip[0];
	
	public AudioClip[] UnitAudioPoolClips;
	/// <summary>
	/// Filled in Start from UnitAudioPoolClips and keyed by clip name. PlayUnitSoundEffect looks
	/// clips up by that name.
	/// </summary>
	private Dictionary<string, AudioClip> UnitAudioPoolClipsDictionary = new Dictionary<string, AudioClip>();


	/// <summary>
	/// Set by StartCombatMusic and PlayCombat*. On the next fade frame, Update jumps to full
	/// incoming and silent outgoing volume, then clears the flag.
	/// </summary>
	bool musicFadeImmediate = false;
	/// <summary>
	/// Seconds that music stays ducked for an effect played with fadeMusic. PlaySoundEffect sets it
	/// to the clip length.
	/// </summary>
	float tempMusicFadeTimer = 0;
	/// <summary>
	/// Raw fade levels from 0 to 1 for the incoming and outgoing music sources, before
	/// SetMusicVolume applies mutes and scaling.
	/// </summary>
	float musicFadeInValue = 0;
	float musicFadeOutValue = 0;
	
	float projectileImpactTimer=0;
	
	

	


	
	AudioSource[] sFXAudioSourcePool = new AudioSource[fXPoolSize];



	/// <summary>
	/// Raised by the polling coroutine only when the other-audio state changes, not on every poll.
	/// </summary>
	public event Action OtherAudioStarted;
	public event Action OtherAudioStopped;
	
	/// <summary>
	/// A single handler slot; SetSfxMusicChangeHandler replaces any earlier handler. Each mute
	/// toggle calls it with (MuteSFX, MuteMusic).
	/// </summary>
	private event Action<bool, bool> _sfxMusicChanged;
	
	// Public accessor for singleton pattern
	public static AudioPoolSystem Instance 
	{
		get 
		{
			// Resolves through the Injector with the prefab name on first use and caches the
			// result. Later calls return the cached instance until Reset clears it.
			return _instance ?? (_instance = Injector.Instance.Get<AudioPoolSystem>(null, AUDIO_POOL_PREFAB_NAME));
		}
	}

	public static bool HasInstance
	{
		get { return _instance != null; }
	}

	private bool _isFocused = true;

	/// <summary>
	/// Starts the coroutine by its string name so that OnDisable can stop it by the same name.
	/// </summary>
	void OnEnable()
	{
		if (NeedsToPollForOtherAudio())
		{
			StartCoroutine("PollForOtherAudioSources");
		}
	}
	
	void OnDisable()
	{
		StopCoroutine("PollForOtherAudioSources");
	}

	/// <summary>
	/// Every 0.3 s while focused, samples other-app audio and raises an event only on a change. For
	/// example, samples false, false, true fire OtherAudioStarted once. While unfocused, samples
	/// are skipped and the last state is kept, so a change that happens then is reported at the
	/// first focused check.
	/// </summary>
	private IEnumerator PollForOtherAudioSources()
	{
		const float TIME_BETWEEN_CHECKS = 0.3f;
		
		// The baseline is taken before the first wait. No event fires for audio that was already
		// playing when polling began.
		var wasPlayingOtherAudio = CheckForOtherAudioSources();

		while (true)
		{
			yield return new WaitForSeconds(TIME_BETWEEN_CHECKS);

			if (_isFocused)
			{
				var currentlyPlayingOtherAudio = CheckForOtherAudioSources();

				if (wasPlayingOtherAudio && !currentlyPlayingOtherAudio)
				{
					if (OtherAudioStopped != null)
					{
						OtherAudioStopped();
					}
				}
				else if (!wasPlayingOtherAudio && currentlyPlayingOtherAudio)
				{
					if (OtherAudioStarted != null)
					{
						OtherAudioStarted();
					}
				}

				wasPlayingOtherAudio = currentlyPlayingOtherAudio;
			}
		}
	}

	public void SetSfxMusicChangeHandler(Action<bool, bool> handler)
	{
		_sfxMusicChanged = handler;
	}

	/// <summary>
	/// Besides reporting, mutes the whole listener while other audio plays and restores it
	/// afterward. This happens only while focused, so the muting on focus loss in
	/// OnApplicationFocus is not overridden.
	/// </summary>
	private bool CheckForOtherAudioSources()
	{
		var isPlayingOtherAudio = OtherAudioIsPlaying();

		if (_isFocused)
		{
			AudioListener.volume = isPlayingOtherAudio ? 0 : 1;
		}

		return isPlayingOtherAudio;
	}

	private bool NeedsToPollForOtherAudio()
	{
		// True only in built players on Android, iOS or a web player, never in the editor.
		return !Application.isEditor &&
			(Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.isWebPlayer);
	}

	/// <summary>
	/// Asks the Android activity; other platforms have no Java to ask, and report none.
	/// </summary>
	public bool OtherAudioIsPlaying()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return false;
		}
		using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			return activity.Call<bool>("isMusicActiveAtStart");
		}
	}

	/// <summary>
	/// On focus gain, platforms that poll set volume from the other-audio check instead of straight
	/// to 1. On focus loss, all audio is silenced except on the OSX web player.
	/// </summary>
	void OnApplicationFocus(bool isFocused)
	{
		_isFocused = isFocused;

		Log.Info("OnApplicationFocus: " + isFocused);

		if(isFocused)
		{
			if (NeedsToPollForOtherAudio())
			{
				CheckForOtherAudioSources();
			}
			else
			{
				AudioListener.volume = 1;
			}
		}
		else
		{
			if(Application.platform != RuntimePlatform.OSXWebPlayer)
			{
				AudioListener.volume = 0;
			}
		}
	}

	public void Reset()
	{
		_instance = null;
		this.DestroyAll();
	}
	
	void Start () 
	{
		// The sources are created before LoadOptionsFromLocalPrefs because its mute toggles set
		// volumes on the music and ambient sources.
		for (int i = 0; i < fXPoolSize; ++i)
		{
			sFXAudioSourcePool[i] = gameObject.AddComponent<AudioSource>();
			sFXAudioSourcePool[i].clip	= null;
		}
		
		
		
		// Both music sources start silent; the first crossfade in Update raises the current one.
		MusicAudioSource1 = gameObject.AddComponent<AudioSource>();
		MusicAudioSource1.loop = true;
		MusicAudioSource1.volume = 0f;

		MusicAudioSource2 = gameObject.AddComponent<AudioSource>();
		MusicAudioSource2.loop = true;
		MusicAudioSource2.volume = 0f;
		
		AmbientAudioSource = gameObject.AddComponent<AudioSource>();
		
		AmbientAudioSource.loop = true;
		AmbientAudioSource.volume = 1f;

		CurrentMusicSource = MusicAudioSource1;
		// Only sets DesiredMusicMode. The first Update then switches from Invalid to UI music with
		// no transition sound.
		StartUIMusic(false);
		
		LoadOptionsFromLocalPrefs();
		
		// Null entries are logged and skipped. Two clips with the same name make Dictionary.Add
		// throw, which ends Start at that point.
		foreach (AudioClip clip in UnitAudioPoolClips)
		{
            if (clip == null)
            {
				this.LogError("Missing audio clip in UnitAudioPoolClips");
                continue;
            }
			UnitAudioPoolClipsDictionary.Add(clip.name, clip);
		}

		// Reading Instance sets _instance, fetching it from the Injector if it is not yet set.
		var preloadAudioPoolSystem = Instance;
	}
	
	
	
	
	
	
	void Update () 
	{
		
		if (_currentMusicPlayDelay>0)
		{
			_currentMusicPlayDelay-=Time.deltaTime;
			if (_currentMusicPlayDelay<=0)
			{
				CurrentMusicSource.Play();
			}
		}
		
		if (projectileImpactTimer>0)
			projectileImpactTimer-=Time.deltaTime;
	
		
		// Same mode, two cases. While tempMusicFadeTimer runs, an effect is ducking the music.
		// Otherwise the incoming source rises toward 1 and the outgoing falls toward 0 at
		// musicFadeScale per second. At 60 fps with scale 1, each frame adds about 0.0167, so full
		// volume takes about 60 frames.
		if (DesiredMusicMode==CurrentMusicMode)
		{
			if (tempMusicFadeTimer>0)
			{
				tempMusicFadeTimer-=Time.deltaTime;
				
				if (tempMusicFadeTimer<0)
				{
					tempMusicFadeTimer=0;
				}
				
				// While ducked, incoming volume drops by 1 per second to a floor of 0.2, and the
				// outgoing source gets 0. For example, at 0.1 s frames it goes from 1.0 to 0.2 in
				// 8 frames. Once the timer ends, the branch below raises it again.
				musicFadeInValue-=Time.deltaTime;
				if (musicFadeInValue<=0.2f)
					musicFadeInValue=0.2f;
				SetMusicVolume(musicFadeInValue, 0);
			}
			else
			if (musicFadeInValue<1)
			{
				musicFadeInValue+=(Time.deltaTime*musicFadeScale);
				if (musicFadeInValue>1)
					musicFadeInValue=1;

				musicFadeOutValue-=(Time.deltaTime*musicFadeScale);
				if (musicFadeOutValue<0)
					musicFadeOutValue=0;	
				
				// This is applied after the increment, so the first fade frame already sets
				// volumes to 1 and 0.
				if (musicFadeImmediate)
				{
					musicFadeImmediate=false;
					musicFadeInValue=1.0f;
					musicFadeOutValue=0.0f;
				}
				
				SetMusicVolume(musicFadeInValue, musicFadeOutValue);
			}
		}
		else
		{
			// Mode switch: the fade restarts so that the new source begins at 0 and the old one at
			// 1.
			float delay = 0.0f;
			musicFadeInValue = 0;
			musicFadeOutValue=1;
			AudioClip newClip = null;
			bool newIsLooping=true;
			
			CurrentMusicMode=DesiredMusicMode;
			
			if (CurrentMusicMode == MusicMode.UI)
			{
				AudioClip nextClip = null;
		        // Redraws until the clip differs from the previous pick. With a single clip, the
		        // loop breaks after one draw, so that clip can repeat. An empty array gives an
		        // out-of-range index.
		        while (nextClip == null || nextClip == _prevUIAudioClip)
		        {
		            nextClip = UiMusicClips[UnityEngine.Random.Range(0, UiMusicClips.Length)];
     
		            if (UiMusicClips.Length == 1)
		                break;
		        }
				
        		// UI music waits 5 s before playing, while the tavern ambient starts at once.
        		delay = 5.0f;
        		newClip = nextClip;
				_prevUIAudioClip = nextClip;
				
				if (tavernAmbientClip!=null)
				{
					AmbientAudioSource.clip=tavernAmbientClip;
					AmbientAudioSource.Play();					
				}
				else
				{
					Log.Warning("Warning: tavernAmbientClip == null");
				}
			}
			else
			if (CurrentMusicMode == MusicMode.PreCombat)
			{
				newClip = preCombatMusicClip;
			}
			else
			if (CurrentMusicMode == MusicMode.PackOpening)
			{
				// no music
				newClip = null;
				
				// Stop whatever's playing so that we don't get an audible glitch when unpausing the menu
				MusicAudioSource1.clip = null;
				MusicAudioSource2.clip = null;

				if (PackOpeningAmbientClip!=null)
				{
					AmbientAudioSource.clip = PackOpeningAmbientClip;
					AmbientAudioSource.Play();									
				}
				else
				{
					Log.Warning("Warning: PackOpeningAmbientClip == null");
				}
			}
			else
			if (CurrentMusicMode == MusicMode.Victory)
			{
				newClip = combatVictoryClip;
				newIsLooping = false;
			}
			else
			if (CurrentMusicMode == MusicMode.Defeat)
			{
				newClip = combatDefeatClip;
				newIsLooping = false;
			}
			else
			{
				// Reached for Combat mode and any mode not handled above.
				AudioClip tempClip = combatMusicClips[UnityEngine.Random.Range(0, combatMusicClips.Length)];
				newClip = tempClip;
			}
			
			
			
			// The old current source becomes the fade-out source and keeps playing while its
			// volume falls to 0 over the next frames. The other source takes the new clip.
			if (CurrentMusicSource == MusicAudioSource1)
			{
				CurrentMusicSource = MusicAudioSource2;
			}
			else
			{
				CurrentMusicSource = MusicAudioSource1;
			}
				
			if (newClip != null)
			{
				// Ambient plays at half volume here, or 0 when effects are muted; see
				// SetAmbientVolume.
				SetAmbientVolume(1f);
				
				CurrentMusicSource.clip = newClip;
				CurrentMusicSource.loop=newIsLooping;
				
				if (delay>0)
				{
					_currentMusicPlayDelay=delay;
				}				
				else
				{
					_currentMusicPlayDelay=0;
					CurrentMusicSource.Play();
				}
			}
			else
			{
				// PackOpening mode always lands here because it sets no clip.
				Log.Warning("Warning: newClip == null; CurrentMusicMode == "+CurrentMusicMode);
			}
	
		}
		
	}
	
	public void StartAmbientSound(AudioClip ambientClip)
	{
		if (ambientClip!=null)
		{
			AmbientAudioSource.clip=ambientClip;
			AmbientAudioSource.Play();					
		}
	}
	/// <summary>
	/// Halves the requested volume, and MuteSFX forces 0. For example, a request of 1 gives 0.5.
	/// </summary>
	public void SetAmbientVolume(float volume)
	{
		if (MuteSFX)
		{
			volume = 0;
		}
		
		AmbientAudioSource.volume = volume/2f;
	}
	
	/// <summary>
	/// On Android, reports muted while another app's audio plays, whatever the stored flag says.
	/// </summary>
	public bool GetMuteMusic()
	{
		if (OtherAudioIsPlaying())
		{
			return true;
		}
		
		return MuteMusic;
	}
	/// <summary>
	/// Muting zeroes both music sources now, and later SetMusicVolume calls keep them at zero.
	/// Unmuting sets CurrentMusicMode to Invalid so Update restarts music for the desired mode from
	/// silence with a fresh clip.
	/// </summary>
	public void ToggleMusicMute()
	{
		MuteMusic=!MuteMusic;

		if (MuteMusic)
		{
			SetMusicVolume(0f, 0f);
		}
		else
		{
			CurrentMusicMode = MusicMode.Invalid;
		}
		
		SaveOptionsToLocalPrefs();
		
		if(_sfxMusicChanged != null)
		{
			_sfxMusicChanged(MuteSFX, MuteMusic);
		}
	}
	
	/// <summary>
	/// Toggles only on a real change, so saving and the handler call happen only then.
	/// </summary>
	public void SetMusicMute(bool mute)
	{
		if(MuteMusic != mute)
		{
			ToggleMusicMute();
		}
	}
	
	public bool GetMuteSFX()
	{
		if (OtherAudioIsPlaying())
		{
			return true;
		}

		return MuteSFX;
	}
	
	/// <summary>
	/// Ambient follows the effects mute, not the music mute. Muting stops the ambient source, and
	/// unmuting replays whatever clip it holds.
	/// </summary>
	public void ToggleSFXMute()
	{
		MuteSFX=!MuteSFX;
		
		if (MuteSFX)
		{
			// kindof a hack, someone can do this better than me:
			SetAmbientVolume(0f);
			AmbientAudioSource.Stop();	
		}
		else
		{
			SetAmbientVolume(1f);
			AmbientAudioSource.Play();	
		}
		
		SaveOptionsToLocalPrefs();
		
		if(_sfxMusicChanged != null)
		{
			_sfxMusicChanged(MuteSFX, MuteMusic);
		}
	}
	
	public void SetSFXMute(bool mute)
	{
		if(MuteSFX != mute)
		{
			ToggleSFXMute();
		}
	}
	
	/// <summary>
	/// In Victory and Defeat, MuteSFX decides the mute and no scaling applies. Other modes use
	/// MuteMusic and divide by 2.5. For example, a fade-in of 1.0 gives 0.4 in Combat and 1.0 in
	/// Victory. volumein goes to CurrentMusicSource and volumeOut to the other source.
	/// </summary>
	public void SetMusicVolume(float volumein, float volumeOut)
	{
		
		if (CurrentMusicMode == MusicMode.Victory || 
			CurrentMusicMode==MusicMode.Defeat)
		{
			// you can mute music after the victory or defeat song finally finishes
			if (MuteSFX)
			{
				volumein = 0;
				volumeOut = 0;
			}
		}
		else
		{
			// any other time this is like sfx and should be muted with the sfx mute
			if (MuteMusic)
			{
				volumein = 0;
				volumeOut = 0;	
			}
			else
			{
				volumein/=2.5f;
				volumeOut/=2.5f;		
			}
		}
		
		
		if (CurrentMusicSource==MusicAudioSource1)
		{
			MusicAudioSource1.volume=volumein;
			MusicAudioSource2.volume=volumeOut;
		}
		else
		{
			MusicAudioSource2.volume=volumein;
			MusicAudioSource1.volume=volumeOut;
		}
		
	}
	
	
	/// <summary>
	/// Stores 1 for muted and 0 for unmuted. Skipped while loading.
	/// </summary>
	void SaveOptionsToLocalPrefs()
	{
		if (!isLoadingPrefs)
		{
			Injector.Instance.Get<LocalPrefs>(null, null).SetSharedInt(MUSIC_MUTE_KEY, MuteMusic==false ? 0 : 1, true);
			Injector.Instance.Get<LocalPrefs>(null, null).SetSharedInt(SFX_MUTE_KEY, MuteSFX==false ? 0 : 1, true);
		}
	}
	
	
	/// <summary>
	/// A missing key leaves the flag false, and any stored value other than 1 means unmuted.
	/// Loading goes through Set*Mute, so a stored mute applies volumes and notifies the handler.
	/// </summary>
	void LoadOptionsFromLocalPrefs()
	{
		isLoadingPrefs=true;
		
		if (Injector.Instance.Get<LocalPrefs>(null, null).HasSharedKey(MUSIC_MUTE_KEY))
		{
			int muteMusicIntValue = Injector.Instance.Get<LocalPrefs>(null, null).GetSharedInt(MUSIC_MUTE_KEY, 0);
			SetMusicMute(muteMusicIntValue == 1);
			
		}
		
		if (Injector.Instance.Get<LocalPrefs>(null, null).HasSharedKey(SFX_MUTE_KEY))
		{
			int muteSFXIntValue = Injector.Instance.Get<LocalPrefs>(null, null).GetSharedInt(SFX_MUTE_KEY, 0);
			SetSFXMute(muteSFXIntValue == 1);
		}
		
		isLoadingPrefs=false;
	}
	
	
	/// <summary>
	/// The transition sound plays only if the current mode is not already PreCombat.
	/// </summary>
	public void StartPreCombatMusic()
	{
		DesiredMusicMode=MusicMode.PreCombat;
		if (CurrentMusicMode!=MusicMode.PreCombat)
		{
			PlaySoundEffect( toPreCombatTransitionClip, true);
		}
	}
	
	/// <summary>
	/// Also sets musicFadeImmediate, so the combat track cuts in at full volume on the first fade
	/// frame.
	/// </summary>
	public void StartCombatMusic()
	{
		DesiredMusicMode=MusicMode.Combat;
		if (CurrentMusicMode!=MusicMode.Combat)
		{
			PlaySoundEffect( toCombatTransitionClip, true);
		}
		musicFadeImmediate=true;
	}
	/// <summary>
	/// Start passes false so the opening music switch plays no transition sound.
	/// </summary>
	public void StartUIMusic(bool playTransition = true)
	{
		DesiredMusicMode=MusicMode.UI;
		if (playTransition && CurrentMusicMode != MusicMode.UI)
		{
			PlaySoundEffect(tavernTransitionClip, true);
		}
	}
	
	/// <summary>
	/// Unlike the other Start*Music methods, plays no transition sound.
	/// </summary>
	public void StartPackOpeningMusic()
	{
		DesiredMusicMode=MusicMode.PackOpening;
	}
	
	public void PlayQuestCompletedSound()
	{
		PlaySoundEffect(QuestCompletedClip, true);
	} 
	
	public void PlayNewMapSound()
	{
		PlaySoundEffect(NewMapClip, true);
	}
	
	public void PlayUIHelpSound()
	{
		PlaySoundEffect(UIHelpClip, true);
	}
	
	public void PlayUIInfoSound()
	{
		PlaySoundEffect(UIInfoClip, true);
	}
	public void PlayRunePickupSound()
	{
		PlaySoundEffect(RunePickupClip, true);
	}
	
	public void PlayCombatSpeedSound()
	{
		PlaySoundEffect(CombatSpeedClip, true);
	}
	
	public void PlayEventBonusSound()
	{
		PlaySoundEffect(EventBonusClip, true);
	}
	
	public void PlayFactionBonusSound()
	{
		PlaySoundEffect(FactionBonusClip, true);
	}
	
	
	public void PlayCombatPowerUpSound()
	{
		PlaySoundEffect(CombatPowerUp);
	}
	
	public void PlayCombatPowerDownSound()
	{
		PlaySoundEffect(CombatPowerDown);
	}
	
	public void PlayCombatInitDownSound()
	{
		PlaySoundEffect(CombatInitDown);
	}
	
	public void PlayCombatStunSound()
	{
		PlaySoundEffect(CombatStun);
	}
	
	public void PlayCombatCurseSound()
	{
		PlaySoundEffect(CombatCurse);
	}
	
	public void PlayRuneBonusSound()
	{
		PlaySoundEffect(RuneBonusClip, true);
	}
	
	public void PlayRunePlaceSound()
	{
		PlaySoundEffect(RunePlaceClip, true);
	}
	
	public void PlayRuneActivationSound()
	{
		PlaySoundEffect(RuneActivationClip, true);
	}
	
	public void PlayMissionClaimedSound()
	{
		PlaySoundEffect(MissionClaimedClip, true);
	}

	public void PlayUICombineSound()
	{
		PlaySoundEffect(UICombineClip, true);
	}
	
	public void PlayUITabSound()
	{
		PlaySoundEffect(UITabClip, true);
	}
	
	
	public void PlayStaminaRefreshSound()
	{
		PlaySoundEffect(StaminaRefreshClip, true);
	}
	
	public void PlayUIButtonClick()
	{
		PlaySoundEffect(uIButtonClickClip);
	}
	
	public void PlayUIButtonClickAndExecuteAction(Action action)
	{
		PlaySoundEffectAndExecuteAction(action, uIButtonClickClip);
	}
	
	public void PlayUIBigButtonClick()
	{
		PlaySoundEffect(uIBigButtonClickClip, true);
	}
	
	/// <summary>
	/// Resetting CurrentMusicMode forces a switch even when the mode is already Defeat, so the
	/// non-looping clip plays again at full volume at once.
	/// </summary>
	public void PlayCombatDefeat()
	{
		CurrentMusicMode=MusicMode.Invalid;
		DesiredMusicMode=MusicMode.Defeat;
		musicFadeImmediate=true;
	}
	public void PlayCombatVictory()
	{
		CurrentMusicMode=MusicMode.Invalid;
		DesiredMusicMode=MusicMode.Victory;
		musicFadeImmediate=true;
	
	}
	
	public void PlayEpicExplosion()
	{
		PlaySoundEffect(epicPackOpenExplosionClip, true);
	}
	
	public void PlayEpicOpenPackItem()
	{
		PlaySoundEffect(epicPackOpenClip, true);
	}
	
	/// <summary>
	/// rarity is a zero-based index into levelUpClips. Passing fadeMusic ducks the music for the
	/// clip's length. Out-of-range values are logged and play nothing.
	/// </summary>
	public void PlayOpenPackItem(int rarity)
	{
		if ((rarity >= 0) && (rarity < levelUpClips.Length))
		{
	        PlaySoundEffect(this.levelUpClips[rarity], true, 1f, true);
		}
		else
		{
			this.LogError ("Invalid rarity index in PlayOpenPackItem");
		}
	}
	
	public void PlayUnitPlaceFail()
	{
		PlaySoundEffect(unitPlaceFailClip, true);
	}
	
	public void PlayUnitPickup()
	{
		AudioClip clip = unitPickupClips[UnityEngine.Random.Range(0, unitPickupClips.Length)];
		
		PlaySoundEffect(clip, true);
	}
	
	public void PlayPopupCloseSound()
	{
		PlaySoundEffect(uiClosePopup, true);
	}
	
	public void PlayPVEMapSound()
	{
		PlaySoundEffect(pveMapOpen, true);
	}
	
	public void PlayPVENodeSound()
	{
		PlaySoundEffect(pveNodeSelected, true);
	}
	
	public void PlayPVENodeTransSound()
	{
		PlaySoundEffect(PveNodeTrans, true);
	}
	
	public void PlayPVPEventRewardSound()
	{
		PlaySoundEffect(PVPEventRewardClip, true);
	}
	
	public void PlayUIHomeSound()
	{
		PlaySoundEffect(uiHomeButton);
	}
	
	public void PlayUnitDetailsSound()
	{
		PlaySoundEffect(unitDetailsSelected, true);
	}
	
	public void PlayUIErrorSound()
	{
		PlaySoundEffect(uiError, true);
	}
	
	public void PlayBattleInfoOpenSound()
	{
		PlaySoundEffect(battleInfoOpen, true);
	}
	
	public void PlayBattleInfoCloseSound()
	{
		PlaySoundEffect(battleInfoClose, true);
	}
	
	public void PlayPackOpeningShuffleClip()
	{
		PlaySoundEffect(PackOpeningShuffleClip);
	}
	
	public void PlayStoreOpenClip()
	{
		PlaySoundEffect(StoreOpenClip);
	}

	public void PlayPackOpeningSequence()
	{
		PlaySoundEffect(PackOpeningSequenceClip);
	}
	public void StopPackOpeningShuffleClip()
	{
		StopSoundEffect(PackOpeningShuffleClip);
	}
	
	public void StopPackOpeningSequence()
	{
		StopSoundEffect(PackOpeningSequenceClip);
	}
	
	
	public void PlayCoinSound()
	{
		if (uiCoinSounds.Length > 0)
		{
            AudioClip clip = uiCoinSounds[UnityEngine.Random.Range(0, uiCoinSounds.Length)];
            PlaySoundEffect(clip, true);
		}
	}
	
    /// <summary>
    /// Index of the last coin burst clip played. -1 means none, so any index can be picked first.
    /// </summary>
    private int _lastCoinBurstSoundIndex = -1;
	public void PlayBurstCoinSound()
	{
        _lastCoinBurstSoundIndex = PlayRandomNonRepeatingSound(uiCoinBurstSounds, _lastCoinBurstSoundIndex);
	}
	
    private int _lastGemBurstSoundIndex = -1;
	public void PlayGemBurstSound()
	{
        _lastGemBurstSoundIndex = PlayRandomNonRepeatingSound(uiGemBurstSounds, _lastGemBurstSoundIndex);
	}
    
    /// <summary>
    /// Draws a random index, and if it matches lastIndex, steps to the next one, wrapping to 0. For
    /// example, with 3 clips, last 2 and a roll of 2, it plays index 0. With one clip the step
    /// wraps back to 0, so it repeats. Returns -1 for an empty array, which the next call treats as
    /// no previous pick.
    /// </summary>
    private int PlayRandomNonRepeatingSound(AudioClip[] sounds, int lastIndex)
    {
        if (sounds.Length > 0)
        {
            var sound = UnityEngine.Random.Range(0, sounds.Length);
            if (sound == lastIndex)
            {
                sound += 1;
                if (sound >= sounds.Length)
                {
                    sound = 0;
                }
            }

            AudioClip clip = sounds[sound];
            PlaySoundEffect(clip, true);
            return sound;
        }

        return -1;
    }
	
	public void PlayUnitPlace()
	{
		var clip = unitPlaceClips[UnityEngine.Random.Range(0, unitPlaceClips.Length)];
		
		PlaySoundEffect(clip, true);
	}
	
	/// <summary>
	/// promoteLevel is zero-based, whereas PlayUILevelUp takes a one-based value. Here promoteLevel
	/// 0 plays levelUpClips[0].
	/// </summary>
	public void PlayUIPromoted(int promoteLevel)
	{
        if (promoteLevel < 0 || promoteLevel >= levelUpClips.Length)
        {
            this.LogError("PlayUIPromoted: Invalid rarity value " + promoteLevel);
        }
        else
        {
            PlaySoundEffect(this.levelUpClips[promoteLevel], true);
        }	
	}
	
	public void PlayUILevelUp(int rarity)
    {
    	// One-based input: rarity 1 maps to levelUpClips[0], so rarity 0 is rejected.
    	int rarityIndex = rarity - 1;
        if (rarityIndex < 0 || rarityIndex >= levelUpClips.Length)
        {
            this.LogError("PlayUILevelUp: Invalid rarity value " + rarity);
        }
        else
        {
			PlaySoundEffect(this.levelUpClips[rarityIndex], true, 1f, true);
        }
    }
	
	/// <summary>
	/// With effects muted, runs the action at once. Otherwise it runs after clip.length seconds
	/// through the injected CoroutineCreator, or one fetched from the Injector. The action still
	/// waits even when PlaySoundEffect skips the clip as a duplicate or because the pool is full.
	/// </summary>
	public void PlaySoundEffectAndExecuteAction(Action action, AudioClip clip, bool allowDuplicate=false, float volume=1.0f, bool fadeMusic = false)
    {
        if (MuteSFX) { action(); return; }

        PlaySoundEffect(clip, allowDuplicate, volume, fadeMusic);
        
        // player will add to the same game object as audio. no point making extra game objects
        (_coroutineCreator ?? Injector.Instance.Get<CoroutineCreator>(null, null)).DelayAction(action, clip.length);
    }

    /// <summary>
    /// Returns early for a null clip (logged), when effects are muted, or, without allowDuplicate,
    /// when the same clip is already playing. Otherwise takes the first idle pool source. With
    /// respectTimeScale, pitch equals Time.timeScale, so at 0.5 the clip plays at half pitch and
    /// speed. fadeMusic overwrites any remaining duck time with the clip length. A looping effect
    /// holds its source until StopSoundEffect.
    /// </summary>
    public void PlaySoundEffect(AudioClip clip, bool allowDuplicate=false, float volume=1.0f, bool fadeMusic = false, bool loop=false, bool respectTimeScale = false)
	{
	    if (clip == null)
	    {
	        this.LogError("AudioPoolSystem is attempting to play an unidentified audio clip");
	        return;
	    }
		
		if (MuteSFX)
			return;
		
		if (!allowDuplicate)
		{
			for (int i = 0;i < fXPoolSize;i++)
			{
				if (sFXAudioSourcePool[i].isPlaying && sFXAudioSourcePool[i].clip == clip)
					return;
			}
			
		}
	
		for (int i = 0;i < fXPoolSize;i++)
		{
			if (!sFXAudioSourcePool[i].isPlaying)
			{
				sFXAudioSourcePool[i].clip	= clip;
				sFXAudioSourcePool[i].volume = volume;
				sFXAudioSourcePool[i].loop = loop;
				sFXAudioSourcePool[i].pitch = respectTimeScale ? Time.timeScale : 1;
				sFXAudioSourcePool[i].Play();
				
				if (fadeMusic)
				{
					tempMusicFadeTimer = clip.length;
				}
				return;
			}
		}
		
        this.LogWarning("MusicManager failed to find available SFX pool entry to play clip "+clip.name);
	}
	
	/// <summary>
	/// Stops every pool source playing this clip, so all duplicate copies stop together.
	/// </summary>
	public void StopSoundEffect(AudioClip clip)
	{
		for (int i = 0; i < fXPoolSize; ++i)
		{
			if(sFXAudioSourcePool[i].isPlaying && sFXAudioSourcePool[i].clip == clip)
			{
				sFXAudioSourcePool[i].Stop();
			}                                                            
		}
	}
	
	/// <summary>
	/// Looks the clip up by name in the dictionary built in Start. respectTimeScale defaults to
	/// true here, so unit sounds follow game speed. Unit sounds never loop.
	/// </summary>
	public void PlayUnitSoundEffect(string soundAsset, bool allowDuplicate=false, 
									float volume=1.0f, bool fadeMusic = false, 
									bool respectTimeScale=true){
		AudioClip clip;
		UnitAudioPoolClipsDictionary.TryGetValue(soundAsset, out clip);
		if (clip == null)
		{
			this.LogError(soundAsset + " AudioClip is missing from AudioPool");
		}
		else
		{
			bool channel = respectTimeScale;
			PlaySoundEffect(clip, allowDuplicate, volume, fadeMusic, false, channel);
		}
	}
	
	public void PlayFortifyDropUnitInPowerSlot()
	{
		AudioClip clip = FortifyDropUnitInPowerSlot[UnityEngine.Random.Range(0, FortifyDropUnitInPowerSlot.Length)];
		
		PlaySoundEffect(clip, true);
	}
	
	public void PlayFortifyDropUnitInHealthSlot()
	{
		AudioClip clip = FortifyDropUnitInHealthSlot[UnityEngine.Random.Range(0, FortifyDropUnitInHealthSlot.Length)];
		
		PlaySoundEffect(clip, true);
	}
	
	public void PlayFortifyDropUnit()
	{
		PlaySoundEffect(FortifyDropUnit, true);
	}
	
	/// <summary>
	/// Plays with loop set, so it holds a pool source until StopFortifyTallyLoop. allowDuplicate is
	/// true, so repeated calls start extra loops, and the stop call ends all of them.
	/// </summary>
	public void PlayFortifyTallyLoop()
	{
		PlaySoundEffect(FortifyTallyLoop, true, 1f, false, true);
	}
	
	public void StopFortifyTallyLoop()
	{
		StopSoundEffect(FortifyTallyLoop);
	}
	
	public void PlayFortifyTallyEnd()
	{
		PlaySoundEffect(FortifyTallyEnd, true);
	}
}
