/*
 * Checks AppConfigHelper against the test's app settings. Only a setting of true turns a feature
 * on, and a number that is missing or cannot be parsed gives back the default that was passed in.
 */
using Xunit;

namespace Extensions.SharedComponents.Tests
{
	public class AppConfigHelperTests
	{
		[Theory]
		[InlineData("EnabledFeature", true)]
		[InlineData("NotTrueFeature", false)]
		[InlineData("MissingFeature", false)]
		public void FeatureIsEnabledOnlyByTrue(string feature, bool enabled)
		{
			Assert.Equal(enabled, AppConfigHelper.IsFeatureEnabledInAppConfig(feature));
		}

		[Theory]
		[InlineData("Number", 1234.5)]
		[InlineData("NotANumber", -1)]
		[InlineData("MissingNumber", -1)]
		public void OptionalNumberFallsBackToItsDefault(string key, double value)
		{
			// -1 is the default in every row, so the last two rows expect that default back.
			Assert.Equal(value, AppConfigHelper.GetOptionalAppSettingValue(key, -1));
		}
	}
}
