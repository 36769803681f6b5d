using System.Text;
using System.IO;

namespace JsonFx.Json
{
	/// <summary>
	/// Defines the contract for formatters of a data writing stream.
	/// </summary>
	public interface IDataWriter
	{
		#region Properties

		#region IDataWriter2 Properties

		#region IDataWriter3 Properties

		/// <summary>
		/// Gets the MIME Content Type.
		/// </summary>
		/// <value>Content-Type header to transmit in an HTTP response.</value>
		string ContentType
		{
			get;
		}

		/// <summary>
		/// Gets the typical filename extension for this format.
		/// </summary>
		/// <value>filename extensions without '.'</value>
		string FileExtension
		{
			// Documented without the leading dot, as in "json" rather than ".json".
			// IDataWriterProvider.Find(extension) looks writers up by extension, so keep this form
			// consistent.
			get;
		}
		/// <summary>
		/// Gets an instance of Encoding that represents the character encoding.
		/// </summary>
		Encoding ContentEncoding
		{
			// This is the encoding the writer declares. Serialize writes to a TextWriter whose own
			// encoding is chosen by whoever created it.
			get;
		}
		#endregion IDataWriter3 Properties
		#endregion IDataWriter2 Properties
		#endregion Properties

		#region Methods

		#region IDataWriter2 Methods

		/// <summary>
		/// Converts an object to output data.
		/// </summary>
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
		void Serialize(TextWriter output, object data);
		#endregion IDataWriter2 Methods
		#endregion Methods
	}
}
