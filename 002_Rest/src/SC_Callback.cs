/// <summary>
/// Represents the function that will be called to invoke an action that is external to the
/// state model.
/// </summary>
/// <param name="state">The current environment data for the simulation.</param>
public delegate void SC_Callback(State state);
