using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using iGUI;
using UnityEngine;

/// <summary>
/// The game's texts in the player's language. They come from the localization bundles the server
/// sends, which the domain keeps as "Localization/VERSION/INDEX.bytes" under the persistent data
/// path: bundle INDEX holds the texts of the language whose LanguageType value is INDEX, one
/// "KEY=text" a line ("\n" in a text is a line break). A language without a bundle falls back to
/// English. A key with no text is reported to LookupFailed and shown as the key itself.
/// </summary>
public class LocalizationManager : ILoggable, IInitializable, ILifecycleAware
{
	private const string LANGUAGE_PREFS_KEY = "LocalizationManager_Language";
	private const string BUNDLE_DIRECTORY = "Localization";
	private const string BUNDLE_FILE_EXTENSION = ".bytes";
	private const string ALTERNATIVE_FONT_RESOURCE = "Fonts/AlternativeFont";

	/// <summary>
	/// The languages whose letters the game's Inquisition font does not have.
	/// </summary>
	private static readonly HashSet<LanguageType> ALTERNATIVE_FONT_LANGUAGES = new HashSet<LanguageType>
	{
		LanguageType.JPN_JP, LanguageType.CHS_CN, LanguageType.KOR_KR, LanguageType.RUS_RU, LanguageType.CHT_CN
	};

	private static LocalizationManager _instance;
	private static Font _alternativeFont;

	[Inject]
	private Domain _domain;
	[Inject]
	private LocalPrefs _localPrefs;

	private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();
	private LanguageType _language;

	/// <summary>
	/// The key that has no text, and the language it was looked up in.
	/// </summary>
	public event Action<string, LanguageType> LookupFailed;

	/// <summary>
	/// Null until the manager has been initialized.
	/// </summary>
	public static LocalizationManager Instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// Loads the language the player chose last (English before any choice) from the bundles of the
	/// version the metadata named.
	/// </summary>
	public void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		_instance = this;
		LoadLanguage((LanguageType)_localPrefs.GetSharedInt(LANGUAGE_PREFS_KEY, (int)LanguageType.ENG_US), false);
		if (initializedCallback != null)
		{
			initializedCallback(this);
		}
	}

	/// <summary>
	/// Takes the texts of the language; a saved choice is the language of the next start too.
	/// </summary>
	public void LoadLanguage(LanguageType language, bool saveSelection)
	{
		_language = language;
		if (saveSelection)
		{
			_localPrefs.SetSharedInt(LANGUAGE_PREFS_KEY, (int)language, true);
		}
		_texts.Clear();
		string bundle = GetBundlePath(language);
		if (!File.Exists(bundle))
		{
			bundle = GetBundlePath(LanguageType.ENG_US);
		}
		if (!File.Exists(bundle))
		{
			this.LogWarning("No localization bundle for " + language + " at " + bundle);
			return;
		}
		foreach (string line in File.ReadAllText(bundle, Encoding.UTF8).Split('\n'))
		{
			int separator = line.IndexOf('=');
			if (separator > 0)
			{
				_texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).TrimEnd('\r').Replace("\\n", "\n");
			}
		}
		this.Log("Loaded " + _texts.Count + " texts for " + language);
	}

	private string GetBundlePath(LanguageType language)
	{
		return Path.Combine(Path.Combine(Path.Combine(Application.persistentDataPath, BUNDLE_DIRECTORY), _domain.Localization.LatestLocalizationBundleVersion ?? string.Empty), (int)language + BUNDLE_FILE_EXTENSION);
	}

	public string Localize(string key)
	{
		string text;
		if (key != null && _texts.TryGetValue(key, out text))
		{
			return text;
		}
		if (LookupFailed != null)
		{
			LookupFailed(key, _language);
		}
		return key;
	}

	public string LocalizeAndFormat(string key, params object[] args)
	{
		return string.Format(Localize(key), args);
	}

	/// <summary>
	/// The font that has the letters of every language.
	/// </summary>
	public static Font LoadAlternativeFontToInquisition()
	{
		if (_alternativeFont == null)
		{
			_alternativeFont = Resources.Load(ALTERNATIVE_FONT_RESOURCE, typeof(Font)) as Font;
		}
		return _alternativeFont;
	}

	/// <summary>
	/// In a language the game's font cannot write, the labels and buttons of the element and its
	/// children take the alternative font.
	/// </summary>
	public static void UpdateFontsInElement(iGUIElement element)
	{
		if (element == null || _instance == null || !ALTERNATIVE_FONT_LANGUAGES.Contains(_instance._language))
		{
			return;
		}
		foreach (iGUILabel label in element.GetComponentsInChildren<iGUILabel>(true))
		{
			label.style.font = LoadAlternativeFontToInquisition();
		}
		foreach (iGUIButton button in element.GetComponentsInChildren<iGUIButton>(true))
		{
			button.style.font = LoadAlternativeFontToInquisition();
		}
	}

	public void Reset()
	{
		_instance = null;
	}
}
