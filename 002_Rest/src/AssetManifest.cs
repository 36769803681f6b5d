using System.Collections;
using System.Collections.Generic;
using System.IO;
using Protos;

/// <summary>
/// The bundles of one asset version, as the asset server lists them (a RawAssetManifest message):
/// each record names a bundle with its version, size, rank and whether other bundles share it.
/// Records are kept in download order (AssetManifestRecord.CompareTo) and found by bundle name.
/// </summary>
public class AssetManifest : IEnumerable<AssetManifestRecord>
{
	public readonly int Version;

	private readonly List<AssetManifestRecord> _records = new List<AssetManifestRecord>();
	private readonly Dictionary<string, AssetManifestRecord> _recordsByName = new Dictionary<string, AssetManifestRecord>();

	public AssetManifest(RawAssetManifest rawManifest)
	{
		Version = rawManifest.Version;
		foreach (RawAssetManifestRecord rawRecord in rawManifest.Records)
		{
			AssetManifestRecord record = new AssetManifestRecord(rawRecord);
			_records.Add(record);
			_recordsByName[record.Name] = record;
		}
		_records.Sort();
	}

	/// <summary>
	/// Reads the message as the server sends it.
	/// </summary>
	public static AssetManifest FromBytes(byte[] bytes)
	{
		return new AssetManifest((RawAssetManifest)new GameSerializer().Deserialize(new MemoryStream(bytes), null, typeof(RawAssetManifest)));
	}

	public byte[] ToBytes()
	{
		RawAssetManifest rawManifest = new RawAssetManifest { Version = Version };
		foreach (AssetManifestRecord record in _records)
		{
			rawManifest.Records.Add(record.AsRaw());
		}
		using (MemoryStream stream = new MemoryStream())
		{
			new GameSerializer().Serialize(stream, rawManifest);
			return stream.ToArray();
		}
	}

	public int Count
	{
		get { return _records.Count; }
	}

	/// <summary>
	/// The record of the named bundle, or null when the manifest has none.
	/// </summary>
	public AssetManifestRecord GetRecord(string bundleName)
	{
		AssetManifestRecord record;
		_recordsByName.TryGetValue(bundleName, out record);
		return record;
	}

	public IEnumerator<AssetManifestRecord> GetEnumerator()
	{
		return _records.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
