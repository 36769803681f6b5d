// Engine stand-in: Unity's ScaleMode for drawing a texture into a rect.
namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2
	}
}
