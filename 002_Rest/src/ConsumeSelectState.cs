/// <summary>
/// The way into the consume screen from the hero screens and pack opening: the consume screen,
/// starting with the choice of the hero to train.
/// </summary>
public class ConsumeSelectState : ConsumeScreenState
{
}
