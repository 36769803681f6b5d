/// <summary>
/// Images for Nexus onboarding: Quest, Energy and Potion, numbered 0 to 2.
/// </summary>
public enum NexusOnboardImage
{
    Quest,
    Energy,
    Potion
}
