using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

/// <summary>
/// Sets the fields of a settings object from the server's config entries. An entry's Key names a
/// field by the field's name without its underscore ("clientBootMenuEnabled" sets
/// _clientBootMenuEnabled), in any case, with or without dots, dashes or underscores between the
/// words; its Value is read as the field's type. An entry that names no field is logged and skipped.
/// </summary>
public class ConfigBuilder<T> : ILoggable
{
	private readonly object _target;
	private readonly Dictionary<string, FieldInfo> _fields = new Dictionary<string, FieldInfo>();

	public ConfigBuilder(T target)
	{
		_target = target;
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			_fields[Normalize(field.Name)] = field;
		}
	}

	/// <summary>
	/// Sets a field for each entry in turn; a value that the field's type cannot hold throws, leaving
	/// the fields set before it.
	/// </summary>
	public void Populate(IEnumerable<Protos.ConfigEntry> entries)
	{
		foreach (Protos.ConfigEntry entry in entries)
		{
			FieldInfo field;
			if (!_fields.TryGetValue(Normalize(entry.Key), out field))
			{
				this.Log("No setting named " + entry.Key);
				continue;
			}
			field.SetValue(_target, Convert.ChangeType(entry.Value, field.FieldType, CultureInfo.InvariantCulture));
		}
	}

	private static string Normalize(string name)
	{
		StringBuilder normalized = new StringBuilder(name.Length);
		foreach (char c in name)
		{
			if (char.IsLetterOrDigit(c))
			{
				normalized.Append(char.ToLowerInvariant(c));
			}
		}
		return normalized.ToString();
	}
}
