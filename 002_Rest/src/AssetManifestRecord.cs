/// <summary>
/// Copies a raw protobuf manifest record field by field in both directions and defines how manifest
/// entries sort.
/// </summary>
public class AssetManifestRecord : System.IComparable<AssetManifestRecord>
{
	public string Name;
	public int Version;
	public int Size;
	public bool Shared;
	public int Rank;

	public AssetManifestRecord() {}

	public AssetManifestRecord(Protos.RawAssetManifestRecord rawRecord)
	{
		Name = rawRecord.Name;
		Version = rawRecord.Version;
		Size = rawRecord.Size;
		Shared = rawRecord.Shared;
		Rank = rawRecord.Rank;
	}

	public Protos.RawAssetManifestRecord AsRaw()
	{
		Protos.RawAssetManifestRecord rawRecord = new Protos.RawAssetManifestRecord();
		rawRecord.Name = Name;
		rawRecord.Version = Version;
		rawRecord.Size = Size;
		rawRecord.Shared = Shared;
		rawRecord.Rank = Rank;

		return rawRecord;
	}

	public int CompareTo(AssetManifestRecord other)
	{
		// A null other counts as smaller, so nulls sort first.
		if (other == null) return 1;

		// The result is negated because bool.CompareTo ranks true above false. This puts shared
		// records before unshared ones.
		int result = -1 * Shared.CompareTo(other.Shared);
		if (result != 0) return result;

		// Among records with the same Shared flag, the lower Rank comes first.
		result = Rank.CompareTo(other.Rank);
		if (result != 0) return result;

		// Ties are broken by descending Size, so a 500-byte record precedes a 200-byte one.
		result = -1 * Size.CompareTo(other.Size);
		return result;
	}

	public string GetBundleURL(string assetRoot) {
	
		return AssetInfo.GetBundleURL(assetRoot, this.Name);
	}
}
