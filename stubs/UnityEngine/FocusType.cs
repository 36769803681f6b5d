// Engine stand-in: Unity's FocusType for GUI control ids.
namespace UnityEngine
{
	public enum FocusType
	{
		Native = 0, Keyboard = 1, Passive = 2
	}
}
