using Core;
using Xunit;

namespace Tests
{
	public class TranslationTests
	{
		[Fact]
		public void LFindsCommonStringsAndReturnsUnknownKeys()
		{
			TestPlatform.Init();
			Assert.Equal("OK", CoreViewModel.L("alertOK"));
			Assert.Equal("noSuchKey", CoreViewModel.L("noSuchKey"));
		}
	}
}
