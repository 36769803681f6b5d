namespace JsonFx.Json
{
	/// <summary>
	/// Defines the contract for a factory of IDataReader instances.
	/// </summary>
	public interface IDataReaderProvider
	{
		#region Methods

		#region IDataReaderProvider1 Methods

		/// <summary>
		/// Returns an IDataReader instance with the given Content Type header or null.
		/// </summary>
		/// <param name="contentTypeHeader">Content Type header received in request</param>
		/// <returns>start formatter for the specified type</returns>
		IDataReader Find(string contentTypeHeader);

		#endregion IDataReaderProvider1 Methods
		#endregion Methods
	}
}
