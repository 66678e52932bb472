using Xunit;

namespace ELVOVIO.Tests
{
    public class ObjectDumperTests
    {
        // The traffic log dumps each message with ObjectDumper: quotes are stripped, errors are text.
        [Fact]
        public void WritesJsonWithoutQuotes()
        {
            Assert.Equal("{Type:3,Name:x}", ObjectDumper.Write(new { Type = 3, Name = "x" }));
        }
    }
}
