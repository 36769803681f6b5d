using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One entry of the guild event leaderboard, a guild or a member of the player's guild: rank,
/// guild emblem, name and banners, on the row's alternating background.
/// </summary>
public class GuildLeaderboardSmartElements : Elements
{
	[HideInInspector]
	public iGUIImage AlternateBackgroundImage;
	[HideInInspector]
	public iGUILabel RankLabel;
	[HideInInspector]
	public iGUIImage EmblemImage;
	[HideInInspector]
	public iGUILabel NameLabel;
	[HideInInspector]
	public iGUILabel BannersLabel;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	/// <summary>
	/// initializedCallback is called once the emblem has loaded, or failed to.
	/// </summary>
	public void Initialize(int rank, string emblemName, string name, int banners, bool alternate, Action initializedCallback)
	{
		AlternateBackgroundImage.enabled = alternate;
		RankLabel.label.text = rank.ToString();
		NameLabel.label.text = name;
		BannersLabel.label.text = banners.ToString();
		ResourceCacheUtil.LoadTextureIntoIGUIImage(emblemName, EmblemImage, _textureHandles, initializedCallback, initializedCallback, true);
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
