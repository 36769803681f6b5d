using System.Collections.Generic;
using Xunit;

public class NewsFeedOrderTests
{
	// The news feed puts inactive interstitials after the active ones with TwoClassSort.
	[Fact]
	public void TwoClassSortMovesMatchesToTheEndKeepingTheOthersInOrder()
	{
		var list = new List<object> { 1, -1, 2, -2, 3 };
		CustomSorts.TwoClassSort(list, o => (int)o < 0);
		Assert.Equal(new object[] { 1, 2, 3 }, list.GetRange(0, 3));
		Assert.All(list.GetRange(3, 2), o => Assert.True((int)o < 0));
	}
}
