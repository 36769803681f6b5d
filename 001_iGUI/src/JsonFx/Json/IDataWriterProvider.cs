namespace JsonFx.Json
{
	/// <summary>
	/// Defines the contract for a factory of IDataWriter instances.
	/// </summary>
	public interface IDataWriterProvider
	{
		#region Properties

		#region IDataWriterProvider2 Properties

		/// <summary>
		/// Gets the default formatter instance, if any
		/// </summary>
		IDataWriter DefaultDataWriter
		{
			// Documented as "if any", so this may be null. Both Find overloads may also return
			// null, so callers must check before serializing.
			get;
		}

		#endregion IDataWriterProvider2 Properties

		#endregion Properties

		#region Methods

		#region IDataWriterProvider2 Methods

		/// <summary>
		/// Returns an IDataWriter instance with the given file extension or null.
		/// </summary>
		/// <param name="extension">Filename extension</param>
		/// <returns>writer formatter for the specified extension</returns>
		IDataWriter Find(string extension);

		/// <summary>
		/// Returns an IDataWriter instance with the given Accept and Content-Type headers or null
		/// </summary>
		/// <param name="acceptHeader">Accept header received in request</param>
		/// <param name="contentTypeHeader">Content type received in request</param>
		/// <returns>writer formatter for the specified types</returns>
		IDataWriter Find(string acceptHeader, string contentTypeHeader);

		#endregion IDataWriterProvider2 Methods

		#endregion Methods
	}
}
