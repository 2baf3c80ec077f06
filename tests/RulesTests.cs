// The rules the jobs rest on: the login form's checks, the nickname length, the games' random
// picks and word comparison.
using System.Linq;
using Xunit;

public class RulesTests
{
	[Fact]
	public void PhoneAndPasswordRulesFollowTheLoginTips ()
	{
		// A phone number must be 11 digits and start with 1. A different first digit, ten digits,
		// or a letter all fail.
		Assert.True (CommonUtil.IsTelephone ("13912345678"));
		Assert.False (CommonUtil.IsTelephone ("23912345678"));
		Assert.False (CommonUtil.IsTelephone ("1391234567"));
		Assert.False (CommonUtil.IsTelephone ("1391234567a"));
		// 大于6位，且小于12位，字母和数字
		Assert.True (CommonUtil.IsPwdRight ("abc1234"));
		Assert.True (CommonUtil.IsPwdRight ("abcde123456"));
		Assert.False (CommonUtil.IsPwdRight ("abc123"));
		Assert.False (CommonUtil.IsPwdRight ("abcdef123456"));
		Assert.False (CommonUtil.IsPwdRight ("abc 1234"));
	}

	[Fact]
	public void ChineseCharactersCountTwo ()
	{
		// 家长ab counts 2+2+1+1 = 6, while plain letters count one each.
		Assert.Equal (6, CommonUtil.GetLength ("家长ab"));
		Assert.Equal (3, CommonUtil.GetLength ("abc"));
	}

	[Fact]
	public void RandomListHoldsDistinctIndicesBelowTotal ()
	{
		for (int n = 0; n < 20; n++) {
			// Twenty draws of 5 indices from 7 must each give 5 distinct values between 0 and 6.
			// Drawing all 3 of 3 gives every index exactly once.
			var list = CommonUtil.getRandomList (7, 5);
			Assert.Equal (5, list.Distinct ().Count ());
			Assert.All (list, i => Assert.InRange (i, 0, 6));
		}
		Assert.Equal (new [] { 0, 1, 2 }, CommonUtil.getRandomList (3, 3).OrderBy (i => i));
	}

	[Fact]
	public void WordsMatchInAnyOrder ()
	{
		// The two lists match when they hold the same words in any order, and differ when one word
		// differs.
		Assert.True (CommonUtil.isTheSame (new [] { "高兴", "骄傲" }, new [] { "骄傲", "高兴" }));
		Assert.False (CommonUtil.isTheSame (new [] { "高兴", "骄傲" }, new [] { "高兴", "期待" }));
	}
}
