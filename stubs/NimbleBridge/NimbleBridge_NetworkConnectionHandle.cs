// Stand-in for the Nimble native SDK bridge's a network connection handle, handed to NetworkConnectionCallback.
// The game only names the type (in that callback's signature) and calls none of its members.
public class NimbleBridge_NetworkConnectionHandle
{
}
