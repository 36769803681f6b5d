/// <summary>
/// Callback delegate receiving a NimbleBridge_SynergyRequest and returning nothing.
/// </summary>
public delegate void SynergyRequestPreparingCallback(NimbleBridge_SynergyRequest request);
