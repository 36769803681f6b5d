using System;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The login popup. Without a bind challenge it offers the ways to sign in: the platform's game
/// service (Game Center or Google Play), Facebook, or as a guest. With one, the server found the
/// signed-in account bound to another player (the domain's ConflictingPlayers: first the player
/// of this device, then the account's), and the player chooses which to keep; each is shown with
/// its name, level, coins, gems and first squad. The choice goes to the login state.
/// </summary>
public class LoginPopupView : PopupView
{
	/// <summary>
	/// A player as the conflict resolution shows it.
	/// </summary>
	public class ConflictResolutionSquadLayout
	{
		public string playerName;
		public int playerLevel;
		public int CoinsValue;
		public int GemsValue;
		/// <summary>
		/// One slot a roster element; a null slot hides its element.
		/// </summary>
		public List<ConflictResolutionSquadSlotData> squadUnitData = new List<ConflictResolutionSquadSlotData>();
	}

	/// <summary>
	/// A unit of the squad the conflict resolution shows.
	/// </summary>
	public class ConflictResolutionSquadSlotData
	{
		public string icon;
		public int level;
		public float currentLevelProgress;
		public bool fortified;
	}

	[Inject]
	private IGameServicePlugin _gameServicePlugin;

	private bool _keepDevicePlayer = true;

	/// <summary>
	/// Hears the way of signing in the player chose.
	/// </summary>
	public Action<AuthenticationService.AuthType> OnSignInSelected { private get; set; }

	/// <summary>
	/// Hears the player's answer to the bind challenge.
	/// </summary>
	public Action<BindOption> OnBindOptionSelected { private get; set; }

	private LoginScreenElements Elements
	{
		get { return (LoginScreenElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("LoginPopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.ButtonSelectContainer.setEnabled(false);
		Elements.FBConnectContainer.setEnabled(false);
		Elements.EulaContainer.setEnabled(false);
		Elements.NameEntryContainer.setEnabled(false);
		Elements.ConflictResolve_Container.setEnabled(false);
		Elements.WebPlayerLoginContainer.setEnabled(false);
		Elements.WebPlayerSyncContainer.setEnabled(false);
		if (_domain.Authentication.BindChallenge)
		{
			ShowConflictResolve();
		}
		else
		{
			ShowButtonSelect();
		}
	}

	/// <summary>
	/// The player has to choose; a back press leaves the popup up.
	/// </summary>
	public override bool OnBackPressed()
	{
		return true;
	}

	private void ShowButtonSelect()
	{
		Elements.ButtonSelectContainer.setEnabled(true);
		Elements.ButtonSelectContainerTitleLabel.label.text = _localizationManager.Localize(_gameServicePlugin.LoginPromptTitleLocString);
		Elements.ButtonSelectContainerMessageLabel.label.text = _localizationManager.Localize(_gameServicePlugin.LoginPromptMessageLocString);
		Elements.GameServicesButton.setEnabled(_gameServicePlugin.ServiceAuthType == AuthenticationService.AuthType.Apple);
		Elements.LoginGPGSButton.setEnabled(_gameServicePlugin.ServiceAuthType == AuthenticationService.AuthType.Google);
		Elements.GameServicesButton.clickUpCallback = BlockInput(caller => SignIn(_gameServicePlugin.ServiceAuthType));
		Elements.LoginGPGSButton.clickUpCallback = BlockInput(caller => SignIn(_gameServicePlugin.ServiceAuthType));
		Elements.LoginWithFacebookButton.clickUpCallback = BlockInput(caller => SignIn(AuthenticationService.AuthType.Facebook));
		Elements.GuestButton.clickUpCallback = BlockInput(caller => SignIn(AuthenticationService.AuthType.Guest));
	}

	private void SignIn(AuthenticationService.AuthType authType)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		Destroy();
		OnSignInSelected(authType);
	}

	private void ShowConflictResolve()
	{
		Elements.ConflictResolve_Container.setEnabled(true);
		Elements.ConflictResolve_TitleLabel.label.text = _localizationManager.Localize(_gameServicePlugin.BindPromptTitleLocString);
		Elements.ConflictResolve_MessageLabel.label.text = _localizationManager.Localize(_gameServicePlugin.BindPromptMessageLocString);
		Elements.ConflictResolve_AcceptButton.label.text = _localizationManager.Localize(_gameServicePlugin.BindConfirmLocString);
		List<PlayerResponse> players = _domain.Authentication.ConflictingPlayers;
		ShowPlayer(Elements.ConflictResolve_LHSContainer, players[0]);
		ShowPlayer(Elements.ConflictResolve_RHSContainer, players[1]);
		Elements.ConflictResolve_LHSSquadSelectButton.clickUpCallback = BlockInput(caller => SelectPlayer(true));
		Elements.ConflictResolve_RHSSquadSelectButton.clickUpCallback = BlockInput(caller => SelectPlayer(false));
		Elements.ConflictResolve_AcceptButton.clickUpCallback = BlockInput(OnAccept);
		SelectPlayer(true);
	}

	private void ShowPlayer(iGUIContainer container, PlayerResponse player)
	{
		ConflictSmartElements smartElements = container.GetComponent<ConflictSmartElements>();
		ConflictResolutionSquadLayout layout = new ConflictResolutionSquadLayout
		{
			playerName = player.Name,
			playerLevel = player.Level,
			CoinsValue = Quantity(player, (int)CurrencyEnum.Gold),
			GemsValue = Quantity(player, (int)CurrencyEnum.Gems),
		};
		Squad squad = player.Squad.Count > 0 ? player.Squad[0] : null;
		for (int i = 0; i < smartElements.RosterCharacterElements.Count; i++)
		{
			Unit unit = squad != null && i < squad.Cell.Count ? player.Unit.Find(u => u.Id == squad.Cell[i].UnitId) : null;
			layout.squadUnitData.Add(unit == null ? null : SlotData(unit));
		}
		smartElements.Configure(new List<ResourceHandle>(), layout);
		foreach (ConflictResolutionSquadSlotData slot in layout.squadUnitData)
		{
			if (slot != null && !string.IsNullOrEmpty(slot.icon))
			{
				_resourceCache.GetResource(slot.icon, (handle, payload) => smartElements.SetIconForSquadSlots(handle.Get() as Texture2D));
			}
		}
	}

	private ConflictResolutionSquadSlotData SlotData(Unit unit)
	{
		UnitDefinitionDO definition;
		_domain.UnitDefinitions.UnitDefinitions.TryGetValue(unit.DefinitionId, out definition);
		int levelXp = unit.NextLevelXp - unit.CurrentLevelXp;
		return new ConflictResolutionSquadSlotData
		{
			icon = definition != null ? definition.ThumbImage : null,
			level = unit.Level,
			currentLevelProgress = levelXp > 0 ? (float)(unit.Xp - unit.CurrentLevelXp) / levelXp : 1f,
			fortified = unit.FortifySlot.Count > 0,
		};
	}

	private static int Quantity(PlayerResponse player, int itemId)
	{
		InventoryItem item = player.Inventory != null ? player.Inventory.Item.Find(i => i.Id == itemId) : null;
		return item != null ? item.Quantity : 0;
	}

	/// <summary>
	/// The left is the player of this device, the right the account's.
	/// </summary>
	private void SelectPlayer(bool keepDevicePlayer)
	{
		_keepDevicePlayer = keepDevicePlayer;
		Elements.ConflictResolve_LHSCheckImageFilled.setEnabled(keepDevicePlayer);
		Elements.ConflictResolve_LHSCheckImageEmpty.setEnabled(!keepDevicePlayer);
		Elements.ConflictResolve_LHSSelectionOutlineImage.setEnabled(keepDevicePlayer);
		Elements.ConflictResolve_RHSCheckImageFilled.setEnabled(!keepDevicePlayer);
		Elements.ConflictResolve_RHSCheckImageEmpty.setEnabled(keepDevicePlayer);
		Elements.ConflictResolve_RHSSelectionOutlineImage.setEnabled(!keepDevicePlayer);
	}

	/// <summary>
	/// Keeping this device's player binds the account to it; else the account's player is taken.
	/// </summary>
	private void OnAccept(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		Destroy();
		OnBindOptionSelected(_keepDevicePlayer ? BindOption.BIND_NEW : BindOption.BIND_EXISTING);
	}
}
