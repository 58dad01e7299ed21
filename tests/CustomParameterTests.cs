/*
 * Checks IncreaseVersion without a database: "41" becomes 42, and "abc" counts as 0 and becomes 1.
 * Both the returned number and the stored invariant-culture text are checked.
 */
using Obravel.Probability.Common.Enums;
using Obravel.Probability.DAL.Models;
using Xunit;

namespace Obravel.Probability.DAL.Tests
{
    public class CustomParameterTests
    {
        [Theory]
        [InlineData("41", 42)]
        [InlineData("abc", 1)]
        public void IncreaseVersionAddsOneToANumberAndCountsAnythingElseAsZero(string value, int expected)
        {
            CustomParameter parameter = new CustomParameter(CustomParameterType.VersionNumber, value);

            Assert.Equal(expected, parameter.IncreaseVersion());
            Assert.Equal(expected.ToString(System.Globalization.CultureInfo.InvariantCulture), parameter.Value);
        }
    }
}
