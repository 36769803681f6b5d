// Stand-in for the game's server: a call the server answers with an error code.
using System;
using Protos;

/// <summary>
/// Thrown by a handler to answer its call with an error code and message instead of a reply.
/// </summary>
public class RpcRefusal : Exception
{
	public RpcRefusal(ResponseCode code, string message) : base(message)
	{
		Code = code;
	}

	public ResponseCode Code { get; private set; }
}
