/// <summary>
/// Two int fields holding a resident size and a virtual size.
/// </summary>
public struct MemoryInfo
{
	public int resident_size;
	public int virtual_size;
}
