using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Overlay with the build's version and the memory the process holds, hidden until toggled (the
/// console's processmem, if and df).
/// </summary>
public class BuildInfo : MonoBehaviour, ILifecycleAware
{
	private const int BIG_FONT_SIZE = 40;
	private const int SMALL_FONT_SIZE = 20;
	private const int ONE_MB = 1024 * 1024;
	private readonly GUIStyle _style = new GUIStyle();
	/// <summary>
	/// Below the FPS overlay's labels.
	/// </summary>
	private Rect _position = new Rect(0f, 100f, 400f, 50f);
	private bool _visible;

	public void Toggle()
	{
		_visible = !_visible;
	}

	public void BigFont()
	{
		_style.fontSize = BIG_FONT_SIZE;
		_position.y = 200f;
	}

	public void SmallFont()
	{
		_style.fontSize = SMALL_FONT_SIZE;
		_position.y = 100f;
	}

	public void Reset()
	{
		this.DestroyAll();
	}

	private void OnGUI()
	{
		if (!_visible)
		{
			return;
		}
		long residentBytes;
		using (Process process = Process.GetCurrentProcess())
		{
			residentBytes = process.WorkingSet64;
		}
		GUI.Label(_position, "Version " + Application.version + ", memory " + residentBytes / ONE_MB + " MB", _style);
	}
}
