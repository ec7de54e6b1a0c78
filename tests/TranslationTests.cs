/*
 * Checks that L translates a common key and returns an unknown key unchanged.
 */
using Core;
using Xunit;

namespace Tests
{
	public class TranslationTests
	{
		[Fact]
		public void LFindsCommonStringsAndReturnsUnknownKeys()
		{
			Phone.Start();
			Assert.Equal("OK", CoreViewModel.L("alertOK"));
			Assert.Equal("noSuchKey", CoreViewModel.L("noSuchKey"));
		}
	}
}
