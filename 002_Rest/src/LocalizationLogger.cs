/*
 * Reports each missing localization key to the server once per language. Initialize reads the
 * reporting switch from config, creates the set of reported keys and subscribes to the
 * localization manager's lookup failures. HandleLocalizationFailed then filters, deduplicates and
 * sends each new failure, until Reset unsubscribes and drops the set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationLogger : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
  [Inject]
  private ClientLoggerUtil _clientLoggerUtil;
  [Inject]
  private LocalizationManager _localizationManager;
  [Inject]
  private Config _config;
  private const string KEY_LANGUAGE_HASH = "{0}:{1}";
  private bool _initialized;
  private bool _localizationReportingEnabled;
  /// <summary>
  /// Holds "language:key" strings already sent; it exists only between Initialize and Reset.
  /// </summary>
  private HashSet<string> _missingStrings;

  public void Initialize(InstanceInitializedCallback initializedCallback = null)
  {
    this._localizationReportingEnabled = this._config.GetMissingLocalizationReportingEnabled();
    this._initialized = true;
    this._missingStrings = new HashSet<string>();
    this._localizationManager.LookupFailed += new System.Action<string, LanguageType>(this.HandleLocalizationFailed);
    if (initializedCallback == null)
      return;
    initializedCallback(this);
  }

  public void Reset()
  {
    this._localizationManager.LookupFailed -= new System.Action<string, LanguageType>(this.HandleLocalizationFailed);
    this._initialized = false;
    this._missingStrings = null;
    this.DestroyAll();
  }

  private void HandleLocalizationFailed(string key, LanguageType language)
  {
    // Failures after Reset, with reporting switched off in config, or with a null or empty key are
    // dropped; the _initialized check also keeps the nulled set from being read.
    if (!this._initialized || !this._localizationReportingEnabled || string.IsNullOrEmpty(key))
      return;
    // Language L and key K give "L:K", so one key missing in two languages is reported twice, once
    // per language.
    string str = string.Format("{0}:{1}", language, key);
    if (this._missingStrings.Contains(str))
      return;
    this._missingStrings.Add(str);
    string extraParams = this._clientLoggerUtil.GenerateMetadata(new Dictionary<string, string>()
    {
      {
        "MissingLocKey",
        key
      },
      {
        "MissingLocKeyLanguage",
        language.ToString()
      }
    });
    this._clientLoggerUtil.SendLogToServer(extraParams);
  }
}
