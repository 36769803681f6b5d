/// <summary>
/// Keeps the player's energy in step with the server's energy full time.
/// </summary>
public class EnergyUpdater : RefillUpdater
{
	protected override int Max
	{
		get { return _domain.Player.EnergyMax; }
	}

	protected override int RegenRate
	{
		get { return _domain.Player.EnergyRegenRate; }
	}

	protected override int Value
	{
		get { return _domain.Player.Energy; }
		set { _domain.Player.Energy = value; }
	}
}
