/*
 * Shows one reward on an event banner: a quantity label, an icon with a frame and an optional
 * tint. The texture handles it loads are kept and released when the object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class EventBannerRewardSmartElements : Elements
{
	public iGUIContainer	eventBannerRewardContainer;
	public iGUIImage		eventBannerRewardImage;
	public iGUILabel		eventBannerRewardLabel;
	public iGUIImage		eventBannerUnitRewardVfx;

	private const string CURRENCY_FORMAT = "{0}{1:N0}";

	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public void Show()
	{
		eventBannerRewardContainer.setEnabled( true );
	}

	public void Hide()
	{
		eventBannerRewardContainer.setEnabled( false );
	}

	public void SetData( int quantity, string iconName, string frameName, bool hideQuantity = false, float imageAspectRatio = 1f, bool setColor = false, GameEventAwardDO award = null )
	{
		// Re-enables the label with white text; hideQuantity is applied only afterwards, so it can
		// still hide the label.
		SetQuantity( quantity, Color.white );

		System.Action onLoadCallback = null;
		if ( setColor && award != null )
		{
			// The tint comes from the first award's currency key definition and is applied after
			// the icon finishes loading. When _domain is null, the Domain from the injector is
			// used.
			onLoadCallback = () =>
			{
				Domain domain = _domain ?? Injector.Instance.Get<Domain>();
				eventBannerRewardImage.backgroundColor = domain.NexusKeyDefinitions.GetKeyDefinition( award.Awards[ 0 ].CurrencyType ).TintColor;
			};
		}

		ResourceCacheUtil.LoadTextureIntoIGUIImage( iconName, eventBannerRewardImage, _textureHandles, onLoadCallback );
		// Draws the frame on composite layer 0 of the same image that holds the icon.
		ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer( frameName, eventBannerRewardImage, 0, _textureHandles );

		eventBannerRewardImage.aspectRatio = imageAspectRatio;
		eventBannerRewardContainer.setEnabled( true );
		eventBannerRewardContainer.refreshRect();

		eventBannerUnitRewardVfx.setEnabled( false );

		if ( hideQuantity )
		{
			eventBannerRewardLabel.setEnabled( false );
		}
	}

	public void SetQuantity( int quantity, Color color )
	{
		eventBannerRewardLabel.setEnabled( true );
		// Only positive amounts get a plus sign, and N0 adds group separators without decimals:
		// 1500 gives "+1,500" in an English culture, and 0 gives "0".
		eventBannerRewardLabel.label.text = string.Format( CURRENCY_FORMAT, quantity <= 0 ? string.Empty : "+", quantity );
		eventBannerRewardLabel.setColor( color );
	}

	public void OnDestroy()
	{
		// Releases every texture handle gathered by SetData so that the cached textures are freed.
		ResourceCacheUtil.ReleaseAndClearResourceHandles( _textureHandles );
	}
}
