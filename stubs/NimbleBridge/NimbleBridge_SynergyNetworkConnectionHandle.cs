// Stand-in for the Nimble native SDK bridge's a Synergy network connection handle, handed to SynergyNetworkConnectionCallback.
// The game only names the type (in that callback's signature) and calls none of its members.
public class NimbleBridge_SynergyNetworkConnectionHandle
{
}
