/// Asset dependency load callback.
public delegate void AssetDependencyLoadCallback(bool success);
