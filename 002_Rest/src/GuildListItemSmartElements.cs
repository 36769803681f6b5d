using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One guild in the guild search list: emblem, name, minimum level, status and language, on the
/// row's alternating background. Tapping the row hands the guild to the list's callback.
/// </summary>
public class GuildListItemSmartElements : Elements
{
	[HideInInspector]
	public iGUIImage AlternateBackgroundImage;
	[HideInInspector]
	public iGUIImage EmblemImage;
	[HideInInspector]
	public iGUILabel NameLabel;
	[HideInInspector]
	public iGUILabel MinimumLevelLabel;
	[HideInInspector]
	public iGUILabel StatusLabel;
	[HideInInspector]
	public iGUILabel LanguageLabel;
	[HideInInspector]
	public iGUIButton SelectButton;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	private GuildDO _guild;
	private Action<GuildDO> _onSelected;

	/// <summary>
	/// initializedCallback is called once the emblem has loaded, or failed to.
	/// </summary>
	public void Initialize(GuildDO guild, string emblemName, string statusText, string languageText, bool alternate,
		Action<GuildDO> onSelected, Action initializedCallback)
	{
		_guild = guild;
		_onSelected = onSelected;
		AlternateBackgroundImage.enabled = alternate;
		NameLabel.label.text = guild.Name;
		MinimumLevelLabel.label.text = guild.MinimumPlayerLevel.ToString();
		StatusLabel.label.text = statusText;
		LanguageLabel.label.text = languageText;
		SelectButton.clickUpCallback = OnSelect;
		ResourceCacheUtil.LoadTextureIntoIGUIImage(emblemName, EmblemImage, _textureHandles, initializedCallback, initializedCallback, true);
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		SelectButton.clickUpCallback = null;
		_guild = null;
		_onSelected = null;
	}

	private void OnSelect(iGUIElement caller)
	{
		if (_onSelected != null)
		{
			_onSelected(_guild);
		}
	}
}
