using System.IO;

namespace JsonFx.Json
{
	/// <summary>
	/// Defines the contract for formatters of a data reading stream.
	/// </summary>
	public interface IDataReader
	{
		#region Properties

		#region IDataReader1 Properties

		/// <summary>
		/// Gets the MIME Content Type.
		/// </summary>
		/// <value>Content-Type header to transmit in an HTTP response.</value>
		string ContentType
		{
			// Get-only, so a reader has one fixed content type. IDataReaderProvider.Find is
			// documented to return the reader matching a Content-Type header, or null, so callers
			// must handle a null result.
			get;
		}

		#endregion IDataReader1 Properties

		#endregion Properties

		#region Methods

		#region IDataReader1 Methods

		/// <summary>
		/// Converts input data into an object.
		/// </summary>
		/// <param name="data">type hint of the object to return; becomes the root type for the emitted graph</param>
		/// <remarks>
		/// The following CLS types are considered primitive:
		/// <ul>
		/// <li>System.Object</li>
		/// <li>ValueType</li>
		/// <li>System.Char</li>
		/// <li>System.String</li>
		/// <li>System.Boolean</li>
		/// <li>System.Byte</li>
		/// <li>System.SByte</li>
		/// <li>System.Int16</li>
		/// <li>System.UInt16</li>
		/// <li>System.Int32</li>
		/// <li>System.UInt32</li>
		/// <li>System.Int64</li>
		/// <li>System.UInt64</li>
		/// <li>System.Single</li>
		/// <li>System.Double</li>
		/// <li>System.Decimal</li>
		/// </ul>
		/// </remarks>
		object Deserialize(TextReader input, System.Type data);
		#endregion IDataReader1 Methods
		#endregion Methods
	}
}
