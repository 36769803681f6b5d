/// <summary>
/// Three task states, implicitly Running 0, Success 1, Error 2.
/// </summary>
public enum TaskStatus { Running, Success, Error }
