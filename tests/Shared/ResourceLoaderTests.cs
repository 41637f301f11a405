using Infragistics.Shared;
using Xunit;

namespace Tests.Shared
{
	public class ResourceLoaderTests
	{
		[Fact]
		public void CustomizedStringIsFormattedAndABadPatternComesBackAsItIs()
		{
			StringOverriders.Customizer.SetCustomizedString("T_Greeting", "Hello {0}");
			StringOverriders.Customizer.SetCustomizedString("T_Bad", "Value {1}");
			try
			{
				Assert.Equal("Hello World", ResourceLoader.GetString("T_Greeting", "World"));
				Assert.Equal("Value {1}", ResourceLoader.GetString("T_Bad", "x"));
			}
			finally
			{
				StringOverriders.Customizer.ResetAllCustomizedStrings();
			}
		}
	}
}
