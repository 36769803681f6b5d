// Stand-in for the game's server: the game-data, localization and client-log calls (GameRpc).
using System;
using System.Text;
using Protos;

public class GameRpcHandlers
{
	private readonly GameState _state;

	public GameRpcHandlers(GameState state)
	{
		_state = state;
	}

	public GameDataResponse GetGameData(GameDataRequest request)
	{
		return _state.Data.GameData;
	}

	public LocalizationBundleResponse GetLocalizationBundle(LocalizationBundleRequest request)
	{
		LocalizationBundleResponse response = new LocalizationBundleResponse();
		foreach (string bundle in _state.Data.LocalizationBundles)
		{
			response.LocalizationBundle.Add(Encoding.UTF8.GetBytes(bundle));
		}
		return response;
	}

	/// <summary>
	/// The client's log lines go to the console.
	/// </summary>
	public ClientLogResponse LogClientMessage(ClientLogRequest request)
	{
		foreach (ClientLog log in request.Log)
		{
			System.Console.WriteLine("client " + log.Level + ": " + log.Message);
		}
		return new ClientLogResponse();
	}
}
