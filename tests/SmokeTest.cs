using Xunit;

namespace TextToolkit.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void BuildRuns() { Assert.True(true); }
    }
}
