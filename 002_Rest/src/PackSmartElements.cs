using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One pack of the store's pack list: its pictures, name, details, price and buy button, a banner
/// for a new or timed pack, and its bullet points, shown one after another in the bullet point
/// label and icon.
/// </summary>
public class PackSmartElements : Elements
{
	/// <summary>
	/// Seconds each bullet point shows before the next.
	/// </summary>
	private const float BULLET_POINT_SECONDS = 3f;

	/// <summary>
	/// A line of the pack's description with its icon; the icon may arrive after the bullet point
	/// is shown.
	/// </summary>
	public class BulletPoint
	{
		public Texture iconTexture;
		public string text;

		public BulletPoint(Texture iconTexture, string text)
		{
			this.iconTexture = iconTexture;
			this.text = text;
		}
	}

	[HideInInspector]
	public iGUILabel TitleLabel;

	[HideInInspector]
	public iGUILabel DetailsLabel;

	[HideInInspector]
	public iGUIImage TopBarImage;

	[HideInInspector]
	public iGUIImage MainBackgroundImage;

	[HideInInspector]
	public iGUIImage PackIcon;

	[HideInInspector]
	public iGUIContainer TopBannerContainer;

	/// <summary>
	/// Sized to the time left it holds.
	/// </summary>
	[HideInInspector]
	public iGUIContainer TopBannerSizingContainer;

	[HideInInspector]
	public iGUILabel TopBannerLabel;

	[HideInInspector]
	public iGUILabel TopBannerFullLabel;

	[HideInInspector]
	public iGUILabel PriceLabel;

	[HideInInspector]
	public iGUILabel FullPriceLabel;

	[HideInInspector]
	public iGUIImage CurrencyIcon;

	[HideInInspector]
	public iGUIButton PackButton;

	[HideInInspector]
	public iGUIImage PackButtonGlow;

	[HideInInspector]
	public iGUIImage HeaderFtueGlow;

	[HideInInspector]
	public iGUIImage PackFtueScrim;

	[HideInInspector]
	public iGUILabel BulletPointLabel;

	[HideInInspector]
	public iGUIImage BulletPointIcon;

	public string PackId;

	public StoreItemDO ItemData;

	public List<BulletPoint> BulletPoints = new List<BulletPoint>();

	/// <summary>
	/// Puts the pack back to its plain look before it is filled: no tutorial glow or scrim and no
	/// bullet point cycling.
	/// </summary>
	public void Init()
	{
		StopAllCoroutines();
		HeaderFtueGlow.enabled = false;
		PackFtueScrim.enabled = false;
	}

	/// <summary>
	/// Shows the bullet points in turn, each for BULLET_POINT_SECONDS, starting over after the last.
	/// </summary>
	public void StartBulletPointCycling()
	{
		StopAllCoroutines();
		BulletPointLabel.enabled = BulletPoints.Count > 0;
		BulletPointIcon.enabled = false;
		if (BulletPoints.Count > 0)
		{
			StartCoroutine(CycleBulletPoints());
		}
	}

	private IEnumerator CycleBulletPoints()
	{
		int shown = 0;
		while (BulletPoints.Count > 0)
		{
			BulletPoint bullet = BulletPoints[shown++ % BulletPoints.Count];
			BulletPointLabel.label.text = bullet.text;
			BulletPointIcon.image = bullet.iconTexture;
			BulletPointIcon.enabled = bullet.iconTexture != null;
			yield return new WaitForSeconds(BULLET_POINT_SECONDS);
		}
	}
}
