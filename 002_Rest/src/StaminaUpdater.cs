/// <summary>
/// Keeps the player's stamina in step with the server's stamina full time.
/// </summary>
public class StaminaUpdater : RefillUpdater
{
	protected override int Max
	{
		get { return _domain.Player.StaminaMax; }
	}

	protected override int RegenRate
	{
		get { return _domain.Player.StaminaRegenRate; }
	}

	protected override int Value
	{
		get { return _domain.Player.Stamina; }
		set { _domain.Player.Stamina = value; }
	}
}
