// Stand-in for the Nimble native SDK bridge's a notification listener, handed to NotificationCallback.
// The game only names the type (in that callback's signature) and calls none of its members.
public class NimbleBridge_NotificationListener
{
}
