/*
 * Sets GEO_LOCATION for each case and checks GetLocation's code and coordinates: a parsable fix
 * gives 0 with its coordinates, unparsable text 1, "denied" 2 and unset 3.
 */
using Xunit;

namespace LocationUtil.Tests
{
    public class CLocationUtilTests
    {
        [Theory]
        [InlineData("48.8566,2.3522", 0, 48.8566, 2.3522)]
        [InlineData("somewhere", 1, 0, 0)]
        [InlineData("denied", 2, 0, 0)]
        [InlineData(null, 3, 0, 0)]
        public void GetLocationAnswersEachState(string value, int code, double expectedLatitude, double expectedLongitude)
        {
            System.Environment.SetEnvironmentVariable("GEO_LOCATION", value);
            // Starting both at 1 shows that the cases without a fix overwrite them with zero.
            double latitude = 1, longitude = 1;
            Assert.Equal((code, expectedLatitude, expectedLongitude),
                (CLocationUtil.GetLocation(ref latitude, ref longitude), latitude, longitude));
        }
    }
}
