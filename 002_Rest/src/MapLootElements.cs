/*
 * Fills a fixed list of image-and-label slots with a Nexus map's delayed rewards, one slot per
 * loot type, and animates counts that differ from an earlier snapshot. TakeLootSnapshot stores the
 * map together with a bundle built from its rewards. A later SetData for the same map keeps that
 * snapshot, while any other map clears it. PopulateLootUI fills slots in a fixed order through
 * _numShownLootTypes, which is the next-free-slot counter shared by every populate method, and
 * then hides the slots left over. Slots with several icons hand them to a UIImageAndLabelCycler,
 * which Awake makes sure exists on every slot image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

/// <summary>
/// Map loot elements.
/// </summary>
public class MapLootElements : MonoBehaviour
{
	/// <summary>
	/// Passed to UIUtils.AnimateText as a timing argument, and also used as the wait in
	/// AnimateLootModel before icon cycling starts.
	/// </summary>
	private const float TEXT_HOLD_TIME_BEFORE_CYCLING = 2.0f;

	private static readonly string NEXUS_MAP_LOOT_LOC_KEY = "NEXUS_MAP_LOOT";
	private static readonly string NEXUS_LOOT_COLLECTED_LOC_KEY = "NEXUS_LOOT_COLLECTED";
	
	/// <summary>
	/// Pairs the map a snapshot was taken for with a RewardsBundle built from that map's rewards at
	/// that moment. InvalidateLootSnapshot compares CurrentNexusMap against later maps.
	/// </summary>
	public class LootSnapshot
	{
		public NexusMapDO CurrentNexusMap;
		public RewardsBundle Loot;

		public LootSnapshot(NexusMapDO map, RewardsBundle bundle )
		{
			CurrentNexusMap = map;
			// Builds a new bundle object rather than keeping the map's reference, so the snapshot
			// is a separate object from map.DelayedRewards.
			Loot = new RewardsBundle( bundle );
		}
	}
	
	/// <summary>
	/// One display slot, made of an icon and its count label that are enabled and disabled
	/// together. Slots are addressed by index through _numShownLootTypes.
	/// </summary>
	[System.Serializable]
	public class LootModelHelper
	{
		public iGUIImage _lootImage;
		public iGUILabel _lootLabel;

		public LootModelHelper( iGUIImage image, iGUILabel label )
		{
			_lootImage = image;
			_lootLabel= label;
		}
		
		public void SetEnabled(bool toggle)
		{
			_lootImage.setEnabled( toggle );
			_lootLabel.setEnabled( toggle );
		}
	}
	
	/// <summary>
	/// Null unless TakeLootSnapshot ran and no later call has invalidated it. When it is set, the
	/// populate methods read old counts from it so that changed amounts animate.
	/// </summary>
	private LootSnapshot _lootSnapshot;
	
	/// <summary>
	/// The loot model list.
	/// </summary>
	public List<LootModelHelper> _lootModelList;

	[SerializeField]
	private iGUIContainer _lootContainer;
	
	[SerializeField]
	private iGUILabel _lootHeader;

	[Inject]
	private LocalizationManager _localizationManager;
	
	/// <summary>
	/// Number of slots filled by the current PopulateLootUI pass. Each populate method writes to
	/// this index and then increments it, so it is also the next free slot.
	/// </summary>
	private int _numShownLootTypes;
	
	/// <summary>
	/// Handles for textures loaded into slot images. LoadImageTexture looks them up by name for
	/// reuse, and OnDestroy releases them.
	/// </summary>
	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	#region MonoBehaviour method overrides
	public void Awake()
	{
		this.Inject();
		// Must run before any populate or StopImageAnimation call, because those read the cycler
		// component from every slot image without a null check.
		InitializeImageCycling();
	}
	#endregion

	private void InitializeImageCycling()
	{
		for ( int index = 0; index < _lootModelList.Count; index++ )
		{
			var imageCycler = _lootModelList[index]._lootImage.gameObject.GetComponent<UIImageAndLabelCycler>();
			
			if (imageCycler== null)
			{
				imageCycler = _lootModelList[index]._lootImage.gameObject.AddComponent<UIImageAndLabelCycler>();
			}
			
			// Left disabled here; StopImageAnimation and AnimateImage call into it directly.
			imageCycler.enabled = false;
 		}
	}
	
	/// <summary>
	/// Shows the header only when the map has at least one delayed reward type, using the collected
	/// text when finalNodeCompleted is true. It then keeps the snapshot only if it belongs to this
	/// map and refills every slot from map.DelayedRewards.
	/// </summary>
	public void SetData( NexusMapDO map, bool finalNodeCompleted = false )
	{
		if ( _lootHeader != null )
		{
			if ( map.DelayedRewards.GetTotalNumberOfRewardTypes() > 0 )
			{
				_lootHeader.setEnabled( true );

				if ( finalNodeCompleted )
				{
					_lootHeader.label.text = _localizationManager.Localize( NEXUS_LOOT_COLLECTED_LOC_KEY );
				}
				else
				{
					_lootHeader.label.text = _localizationManager.Localize( NEXUS_MAP_LOOT_LOC_KEY );
				}
			}
			else
			{
				_lootHeader.setEnabled( false );
			}
		}
		
		// Must come before PopulateLootUI, otherwise a snapshot of a different map would supply
		// unrelated old counts.
		InvalidateLootSnapshot( map );
		PopulateLootUI( map.DelayedRewards );
	}
	
	/// <summary>
	/// Call this before the map's rewards change, then call SetData with the same map, so that
	/// changed counts animate from the stored values.
	/// </summary>
	public void TakeLootSnapshot( NexusMapDO map )
	{
		_lootSnapshot = new LootSnapshot( map, map.DelayedRewards );
	}
	
	/// <summary>
	/// Invalidates the loot snapshot.
	/// If the map passed is not the same map used in the most recent call to 
	/// TakeLootSnapshot. Then invalidate the loot snapshot.  If a map is not 
	/// passed, just invalidate the saved snapshot.
	/// </summary>
	/// <param name='map'>
	/// map is a map on which to check the saved map on a Loot snapshot.
	/// </param>
	public void InvalidateLootSnapshot( NexusMapDO map = null )
	{
		if ( _lootSnapshot == null )
		{
			return;
		}
		
		// With the default null map, this clears any snapshot whose map is not null, which is how
		// callers drop the snapshot outright.
		if ( _lootSnapshot.CurrentNexusMap != map )
		{
			_lootSnapshot = null;
		}
	}
	
	public RewardsBundle GetRewardsBundleSnapshot()
	{
		if ( _lootSnapshot != null )
		{
			return _lootSnapshot.Loot;
		}
		
		return null;
	}

	/// <summary>
	/// Stops count animations and icon cycling, and restores full opacity on every slot in case a
	/// cycle left one faded.
	/// </summary>
	public void OnHidden()
	{
		this.StopAllCoroutines();
		StopImageAnimation();
	}

	public void OnDestroy()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles( _textureHandles );
	}

	/// <summary>
	/// Fills one slot with unit or rune loot. The Find helper returns per-rarity icon and count
	/// lists, with changed counts first, plus the rarity that leads. The snapshot's count for that
	/// rarity becomes the old value, so only the leading count animates. For example, a snapshot of
	/// 2 rare units against 3 now puts rare first, and the label eases from 2 to 3.
	/// </summary>
	private void PopulateUnitOrRuneLootDisplay(RewardsBundle bundle, bool forUnits )
	{
		// Returning here leaves the slot index unused, so the next loot type takes this slot.
		if ( (forUnits && bundle.Units.Count == 0) 
			|| (!forUnits && bundle.Runes.Count == 0) )
		{
			// No loot to display
			return;
		}
		
		List<string> lootIcons;		
		List<string> counts;
		RarityEnum topRarity = RarityEnum.Common; 
		
		if ( forUnits )
		{
			topRarity = FindUnitLootCountsAndHighestRarity( bundle, out lootIcons, out counts );
		}
		else
		{
			topRarity = FindRuneLootCountsAndHighestRarity( bundle, out lootIcons, out counts );
		}
		
		int? OldAmount = null;
		
		if ( _lootSnapshot != null )
		{
			if ( forUnits )
			{
				OldAmount = _lootSnapshot.Loot.GetNumUnitsOfRarity( topRarity );
			}
			else
			{
				OldAmount = _lootSnapshot.Loot.GetNumRunesOfRarity( topRarity );
			}
		}
		
		// This is the leading rarity's amount, which is the target of the text animation.
		int count = int.Parse( counts[0] );
		ShowLoot( OldAmount , count, lootIcons, counts, _numShownLootTypes );

		_numShownLootTypes++;	
	}
	
	/// <summary>
	/// Uses one slot for a currency only when the bundle holds a positive amount of it under the
	/// currency's integer key. Otherwise the slot is left for the next type.
	/// </summary>
	private void PopulateCurrencyLootDisplay( RewardsBundle bundle, CurrencyEnum currency )
	{
		if ( bundle.Items.ContainsKey((int)currency ) && bundle.Items[(int)currency] > 0 )
		{
			int? OldCurrencyAmount = null;
			
			if ( _lootSnapshot != null )
			{
				// Without a snapshot this stays null, so ShowLoot writes the label directly
				// instead of animating.
				OldCurrencyAmount = _lootSnapshot.Loot.GetCurrencyCount( currency );
			}
			
			int newCurrencyAmount = bundle.Items[(int)currency];
			
			ShowLoot( OldCurrencyAmount, newCurrencyAmount, CurrencyEnumHelper.GetIconFromEnum( currency ), _numShownLootTypes );
			_numShownLootTypes++;
		}
	}
	
	/// <summary>
	/// Builds parallel lists for vouchers and keys, then shows vouchers in one slot and keys in the
	/// next. Only the first entry of each dictionary supplies the snapshot's old amount and the
	/// animated target. Each key icon carries its definition's tint, while its value tint is white.
	/// </summary>
	private void PopulateKeyAndVoucherLootDisplay( RewardsBundle bundle )
	{
		List<string> keyIcons = new List<string>();
		List<string> tierCounts = new List<string>();
		List<Color> keyIconTints = new List<Color>();
		List<Color> keyTintValues = new List<Color>();
		List<string> voucherIcons = new List<string>();
		List<string> voucherCounts = new List<string>();

		// Key tints come from the domain's key definitions, looked up per key id.
		var domain = Injector.Instance.Get<Domain>();

		int? oldKeyAmount = null;
		int? oldVoucherAmount = null;
		foreach(var KV in bundle.VoucherDictionary)
		{
			// The HasValue check keeps only the first entry's old amount.
			if ( _lootSnapshot != null && oldVoucherAmount.HasValue == false)
			{
				oldVoucherAmount = _lootSnapshot.Loot.GetCurrencyCount( KV.Key );
			}
			voucherCounts.Add( KV.Value.ToString() );
			voucherIcons.Add( CurrencyEnumHelper.GetIconFromInventoryId( KV.Key ) );
		}
		foreach(var KV in bundle.KeyDictionary)
		{
			if ( _lootSnapshot != null && oldKeyAmount.HasValue == false)
			{
				oldKeyAmount = _lootSnapshot.Loot.GetCurrencyCount( KV.Key );
			}
			tierCounts.Add( KV.Value.ToString() );
			keyIconTints.Add(domain.NexusKeyDefinitions.GetKeyDefinition(KV.Key).TintColor);
			keyTintValues.Add(Color.white);
			keyIcons.Add( CurrencyEnumHelper.GetIconFromInventoryId( KV.Key ) );
		}

		//Since it can't splice two different pieces of art into the same current loot box, display them one at a time.
		//Show vouchers first.
		int lootAmount = 0;
		if (voucherCounts.Count > 0)
		{
			int.TryParse(voucherCounts[0], out lootAmount);
			// With more than one voucher type, ShowLoot starts the cycler. The explicit load below
			// still sets the slot's first icon and count.
			ShowLoot(oldVoucherAmount, lootAmount, voucherIcons, voucherCounts, _numShownLootTypes);

			// The callback uses the image captured here, so it still tints this slot after the
			// increment below.
			var voucherImage = _lootModelList[_numShownLootTypes]._lootImage;
			ResourceCacheUtil.LoadTextureIntoIGUIImage(voucherIcons[0], voucherImage, _textureHandles, () => { voucherImage.backgroundColor = Color.white; }, null, true);
			_lootModelList[_numShownLootTypes]._lootLabel.label.text = voucherCounts[0];

			_numShownLootTypes ++;
		}

		if (tierCounts.Count > 0)
		{
			int.TryParse(tierCounts[0], out lootAmount);
			ShowLoot(oldKeyAmount, lootAmount, keyIcons, tierCounts, _numShownLootTypes, keyIconTints, keyTintValues);
			var keyImage = _lootModelList[_numShownLootTypes]._lootImage;
			// The callback applies the first key's definition color to the slot once this load
			// finishes.
			ResourceCacheUtil.LoadTextureIntoIGUIImage(keyIcons[0], keyImage, _textureHandles, () => { keyImage.backgroundColor = keyIconTints[0]; }, null, true);
			_lootModelList[_numShownLootTypes]._lootLabel.label.text = tierCounts[0];
			_numShownLootTypes ++;
		}


	}

	/// <summary>
	/// Rebuilds every slot from scratch. Running animations stop first so that no earlier coroutine
	/// or cycler keeps writing into a reused slot, and the counter restarts at zero. The fixed call
	/// order decides which slot each loot type gets. _lootModelList is indexed directly, so it
	/// needs at least as many slots as loot types shown.
	/// </summary>
	private void PopulateLootUI(RewardsBundle bundle)
	{
		this.StopAllCoroutines();
		StopImageAnimation();
		
		_numShownLootTypes = 0;
		
		PopulateUnitOrRuneLootDisplay( bundle, true );
		PopulateUnitOrRuneLootDisplay( bundle, false );
		
		PopulateCurrencyLootDisplay( bundle, CurrencyEnum.Gems );
		PopulateCurrencyLootDisplay( bundle, CurrencyEnum.Revive_Potion );
		PopulateCurrencyLootDisplay( bundle, CurrencyEnum.Gold );

		PopulateKeyAndVoucherLootDisplay(bundle);

		// Clear out the rest of the slots
		for ( int index = _numShownLootTypes; index < _lootModelList.Count; index++ )
		{
			// Hiding from the counter onward keeps slots filled by an earlier, longer pass from
			// showing stale loot.
			HideLoot( index );
		}
	}
	
	/// <summary>
	/// Lets one routine serve both units and runes by swapping the icon, current-count and
	/// snapshot-count lookups per kind.
	/// </summary>
	private delegate string GetIconFromRarity( RarityEnum rarity );
	private delegate int GetNumberOfRarity( RarityEnum rarity );
	
	/// <summary>
	/// Appends one rarity's icon and count when its current count is positive. If a snapshot count
	/// exists and differs, the rarity goes to the front instead and becomes topRarity. Because
	/// rarities are walked in ascending order, the last changed rarity ends up first. If nothing
	/// changed, topRarity is the first positive rarity appended.
	/// </summary>
	private void FindIconAndCountForObjectWithRarity( List<string> iconList, List<string> counts, 
			RarityEnum rarity, GetIconFromRarity getIconDelegate,
			GetNumberOfRarity getNumberDelegate, GetNumberOfRarity getPreviousDelegate,
			ref RarityEnum topRarity )
	{
		int count = getNumberDelegate( rarity);
		int? previousCount = null;
		
		if ( getPreviousDelegate != null)
		{
			previousCount = getPreviousDelegate( rarity );
		}
		
		if ( count > 0 )
		{
			// Make sure this new type of loot has 
			// changed amounts if we looked at snapshots
			if ( previousCount.HasValue && previousCount.Value != count )
			{
				// Just insert it at the beginning
				counts.Insert( 0, count.ToString() );
				iconList.Insert( 0, getIconDelegate(rarity) );
				
				topRarity = rarity;
			}
			else
			{
				// Only the first unchanged entry sets topRarity, and only when no changed entry
				// has already been inserted.
				if(counts.Count == 0)
				{
					topRarity = rarity;
				}
				
				counts.Add( count.ToString() );
				iconList.Add( getIconDelegate( rarity ) );
			}
		}
	}
	
	/// <summary>
	/// Walks every RarityEnum value in ascending underlying order, which is how Enum.GetValues
	/// sorts them, collecting rune icons and counts. topRarity stays Common unless some rarity has
	/// a positive count.
	/// </summary>
	private RarityEnum FindRuneLootCountsAndHighestRarity( RewardsBundle bundle, out List<string> iconList, 
		out List<string> counts )
	{
		RarityEnum topRarity = RarityEnum.Common;
		
		iconList = new List<string>();
		counts = new List<string>();
		
		GetIconFromRarity getIconDelegate = RarityUtils.GetRuneIconFromRarityEnum;
		GetNumberOfRarity getNumberDelegate = bundle.GetNumRunesOfRarity;
		GetNumberOfRarity getPreviousNumberDelegate = null;
		
		// Add in the previous unit or rune count if this came from a rewards bundle
		if ( _lootSnapshot != null )
		{
			getPreviousNumberDelegate = _lootSnapshot.Loot.GetNumRunesOfRarity;
		}
		
		var raritiesArray = Enum.GetValues(typeof(RarityEnum));
		foreach( RarityEnum rarity in raritiesArray )
		{	
			FindIconAndCountForObjectWithRarity( iconList, counts, rarity, getIconDelegate, 
				getNumberDelegate, getPreviousNumberDelegate, ref topRarity );
		}


		
		return topRarity;
	}

	/// <summary>
	/// Same walk as the rune version, but with unit icons and unit counts.
	/// </summary>
	private RarityEnum FindUnitLootCountsAndHighestRarity( RewardsBundle bundle, out List<string> iconList,
		out List<string> counts )
	{
		RarityEnum topRarity = RarityEnum.Common;
		
		iconList = new List<string>();
		counts = new List<string>();
		
		GetIconFromRarity getIconDelegate = RarityUtils.GetUnitIconFromRarityEnum;
		GetNumberOfRarity getNumberDelegate = bundle.GetNumUnitsOfRarity;
		GetNumberOfRarity getPreviousNumberDelegate = null;
		
		// Add in the previous unit or rune count if this came from a rewards bundle
		if ( _lootSnapshot != null )
		{
			getPreviousNumberDelegate = _lootSnapshot.Loot.GetNumUnitsOfRarity;
		}
		
		var raritiesArray = Enum.GetValues(typeof(RarityEnum));
		foreach( RarityEnum rarity in raritiesArray )
		{	
			FindIconAndCountForObjectWithRarity( iconList, counts, rarity, getIconDelegate, 
				getNumberDelegate, getPreviousNumberDelegate, ref topRarity );
		}

		return topRarity;
	}

	/// <summary>
	/// Wraps a single icon and count into one-element lists, so the list overload takes its
	/// single-image path.
	/// </summary>
	private void ShowLoot( int? oldValue, int newValue, string imageName, int index )
	{
		List<string> imageNames = new List<string>();
		List<string> countList = new List<string>();
		
		imageNames.Add( imageName );
		countList.Add( newValue.ToString() );
		
		ShowLoot( oldValue, newValue, imageNames, countList, index );
	}
	
	/// <summary>
	/// With one icon, the label animates and the texture loads immediately. With several, a
	/// coroutine shows the first icon, animates its count, and then hands all icons to the slot's
	/// cycler. Tints are passed through only on the multi-icon path.
	/// </summary>
	private void ShowLoot( int? oldValue, int newValue, List<string> imageNames, List<string> countsList, 
			int index, List<Color> imageTints = null, List<Color> valueTints = null )
	{
		_lootModelList[ index ].SetEnabled( true );

		if ( imageNames.Count == 1 )
		{
			StartCoroutine( AnimateText( _lootModelList[index]._lootLabel, oldValue, newValue ));
			LoadImageTexture( imageNames[0], _lootModelList[index]._lootImage );
		}
		else
		{
		    StartCoroutine( AnimateLootModel( imageNames, countsList, _lootModelList[index]._lootImage, 
				_lootModelList[index]._lootLabel, oldValue, newValue, index, imageTints, valueTints ) );
		}
	}
	
	/// <summary>
	/// Eases the label from the old value to the new one, rounding each step with Mathf.RoundToInt,
	/// but only when a snapshot value exists and differs. For example, old 2 and new 5 shows the
	/// count climbing to 5, while a null or equal old value writes 5 at once.
	/// </summary>
	private IEnumerator AnimateText( iGUILabel label, int? oldValue, int newValue )
	{
		if ( oldValue.HasValue && oldValue.Value != newValue )
		{
			var funcDelegate = new UIUtils.TextEasingDelegate(Mathf.RoundToInt);
			yield return StartCoroutine( UIUtils.AnimateText( label, oldValue.Value, newValue, -1, TEXT_HOLD_TIME_BEFORE_CYCLING, funcDelegate) );
		}
		else
		{
			label.label.text = newValue.ToString();
		}
	}
	
	/// <summary>
	/// Resetting opacity to 1 undoes any fade left by an earlier cycle, and the leading count is
	/// written before the animation starts.
	/// </summary>
	private IEnumerator AnimateLootModel( List<string> imageNames, List<string> countsList, iGUIImage image, iGUILabel label, 
		int? oldValue, int newValue, int index, List<Color> imageTints=null, List<Color> valueTints=null )
	{
		LoadImageTexture( imageNames[0], image);
		image.setOpacity( 1.0f );
		label.setOpacity( 1.0f );
		label.label.text = countsList[0];

		yield return StartCoroutine( AnimateText( label, oldValue, newValue ));
		
		// Holds the first icon on screen before cycling starts.
		yield return new WaitForSeconds( TEXT_HOLD_TIME_BEFORE_CYCLING );
	    
		AnimateImage( imageNames, countsList, image, label, 1, imageTints, valueTints );
	}
	
	/// <summary>
	/// Reuses an already-loaded handle whose Name equals imageName and assigns its texture
	/// directly. Otherwise it starts a load that adds a handle to _textureHandles and whitens the
	/// image background once the load is done.
	/// </summary>
	public void LoadImageTexture( string imageName, iGUIImage lootImage )
	{
		ResourceHandle resourceHandle = null;
		
		foreach ( var handle in _textureHandles)
		{
			if ( handle.Name.CompareTo( imageName ) == 0 )
			{
				resourceHandle = handle;
				break;
			}			
		}
		
		if ( resourceHandle != null )
		{
			var texture = resourceHandle.Get() as Texture2D;
			lootImage.image = texture;
		}
		else
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage( imageName, lootImage, _textureHandles, () => { lootImage.backgroundColor = Color.white; }, null, true );
		}
	}
	
	private void HideLoot( int index )
	{
		_lootModelList[index].SetEnabled( false );
	}
	
	/// <summary>
	/// Assumes every slot image has a UIImageAndLabelCycler, which InitializeImageCycling
	/// guarantees from Awake.
	/// </summary>
	private void StopImageAnimation()
	{		
		for ( int index = 0; index < _lootModelList.Count; index++ )
		{
			var cycler = _lootModelList[index]._lootImage.GetComponent<UIImageAndLabelCycler>();
			
			cycler.StopCycling();
			_lootModelList[index]._lootImage.setOpacity( 1.0f );
			_lootModelList[index]._lootLabel.setOpacity( 1.0f );
		}
	}
	
	private void AnimateImage( List<string> imageNames, List<string> countsList, iGUIImage lootImage, iGUILabel label,
		int startIndex=0, List<Color> imageTints=null, List<Color> valueTints=null )
	{
		var cycler = lootImage.GetComponent<UIImageAndLabelCycler>();
		cycler.Animate( imageNames, countsList, lootImage, label, imageTints, valueTints );
	}

	/// <summary>
	/// Counts slots filled by the latest PopulateLootUI, not items. For example, three rarities of
	/// units still count as one.
	/// </summary>
	public int NumberOfLootTypesWon()
	{
		return _numShownLootTypes;
	}

	/// <summary>
	/// Top-left corner of the loot container's rect.
	/// </summary>
	public Vector2 GetLootLocation()
	{
		return new Vector2(_lootContainer.rect.x, _lootContainer.rect.y);
	}
}
