using DortaVo.IO;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class DumperTests
    {
        public class Sample
        {
            public int Count { get; set; }
            public string Name { get; set; }
            public Sample Child { get; set; }
        }

        [Fact]
        public void Dump_WritesKeywordsAndTypeNames()
        {
            var text = Dumper.Dump(new Sample { Count = 3, Name = "a" }, "root");

            Assert.Equal("<root type=\"Sample\">\n    <Child type=\"Sample\">null</Child>\n    <Count type=\"int\">3</Count>\n    <Name type=\"string\">a</Name>\n</root>", text);
        }
    }
}
