// Stand-in for Unity Test Tools: the result state a test result reports. Only the type is named.
namespace UnityTest
{
	public enum TestResultState
	{
	}
}
