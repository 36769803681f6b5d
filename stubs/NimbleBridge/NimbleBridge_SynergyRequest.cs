// Stand-in for the Nimble native SDK bridge's a Synergy request being prepared, handed to SynergyRequestPreparingCallback.
// The game only names the type (in that callback's signature) and calls none of its members.
public class NimbleBridge_SynergyRequest
{
}
