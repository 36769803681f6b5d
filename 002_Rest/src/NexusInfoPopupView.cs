/*
 * Shows an info popup for the nexus map passed under SELECTED_NEXUS_MAP_KEY. It sets up its
 * elements with the close handler and that map, and shuts them down when destroyed.
 */
using UnityEngine;
using iGUI;

public class NexusInfoPopupView : PopupView {
	public static readonly string SELECTED_NEXUS_MAP_KEY = "SELECTED_NEXUS_MAP";

	private static readonly string PREFAB_NAME = "NexusInfoPopupV";
	
	private NexusInfoPopupElements Elements { 
		get { 
			return _elements as NexusInfoPopupElements; 
		} 
	}
	
	public override bool UIC_Initialize(UIC_Callback callback) {
		SetPrefab(PREFAB_NAME);
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow() {
		// The cast requires the transition info to hold a NexusMapDO under this key before the
		// popup is shown.
		Elements.Setup(OnClose, (NexusMapDO)TransitionInfo[SELECTED_NEXUS_MAP_KEY]);

		base.UIC_OnReadyToShow();
	}
	
	/// <summary>
	/// The scrim click and the back press both end here as well.
	/// </summary>
	private void OnClose(iGUIElement element = null) {
		AudioPoolSystem.Instance.PlayPopupCloseSound ();
		Destroy ();
	}

	public override void UIC_OnScrimClicked() {
		OnClose (null);
	}

	public override bool OnBackPressed() {
		OnClose(null);
		return true;
	}

	public override bool UIC_Destroy(UIC_Callback callback) {
		Elements.Shutdown();
		return base.UIC_Destroy(callback);
	}
}
