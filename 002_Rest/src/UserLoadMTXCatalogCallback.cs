/// <summary>
/// Called once the real-money store's catalog (its localized prices) has loaded.
/// </summary>
public delegate void UserLoadMTXCatalogCallback();
