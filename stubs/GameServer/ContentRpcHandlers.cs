// Stand-in for the game's server: the content calls (ContentRpc).
using Protos;

public class ContentRpcHandlers
{
	private readonly GameState _state;

	public ContentRpcHandlers(GameState state)
	{
		_state = state;
	}

	/// <summary>
	/// The data file's metadata, stamped with the server's time.
	/// </summary>
	public MetadataResponse GetMetadata(MetadataRequest request)
	{
		_state.Data.Metadata.ServerTimestamp = GameState.Now();
		return _state.Data.Metadata;
	}
}
