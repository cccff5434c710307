/*
 * Tests Dumper, which renders an object as indented tagged text with each element's type and can
 * write it to a file. Custom dump functions and MaximalLevelForClassDump are static. The second
 * test therefore restores both in a finally block, and the assembly settings keep the tests from
 * running in parallel.
 */
using System;
using System.Collections;
using System.IO;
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

        public class Animal { }
        public class Dog : Animal { }

        [Fact]
        public void Dump_WritesKeywordsAndTypeNames()
        {
            var text = Dumper.Dump(new Sample { Count = 3, Name = "a" }, "root");

            // Properties come out sorted by name here (Child, Count, Name), not in declaration
            // order. They are indented four spaces and joined with \n, and a null child is written
            // as null with its declared type.
            Assert.Equal("<root type=\"Sample\">\n    <Child type=\"Sample\">null</Child>\n    <Count type=\"int\">3</Count>\n    <Name type=\"string\">a</Name>\n</root>", text);
        }

        [Fact]
        public void Dump_CustomFunctionsExpandLimitAndBuiltInHandlers()
        {
            // The second registration for the same type is ignored. The first function, which
            // matches Dog through its base Animal, still produces the output.
            Dumper.AddCustomDumpFunction<Animal>((data, name, type, level, log) => $"<{name}>animal {type.Name}</{name}>");
            Dumper.AddCustomDumpFunction<Animal>((data, name, type, level, log) => "ignored");
            var limit = Dumper.MaximalLevelForClassDump;
            try
            {
                Assert.Equal("<pet>animal Dog</pet>", Dumper.Dump(new Dog(), "pet"));

                // With a limit of 0, the nested Sample is not expanded but marked with the limit
                // text.
                Dumper.MaximalLevelForClassDump = 0;
                var text = Dumper.Dump(new Sample { Child = new Sample() }, "root");
                Assert.Contains("<Child type=\"Sample\"> Expand Limit Reached </Child>", text);
            }
            finally
            {
                Dumper.MaximalLevelForClassDump = limit;
                Assert.True(Dumper.RemoveCustomDumpFunction<Animal>());
            }
            // Removal succeeds only once; afterwards Dog falls back to the default dump with a
            // type attribute.
            Assert.False(Dumper.RemoveCustomDumpFunction<Animal>());
            Assert.StartsWith("<pet type=\"Dog\">", Dumper.Dump(new Dog(), "pet"));

            // Null gets the type ??? and a Hashtable gets a count attribute. Exceptions use a
            // built-in layout with \r\n line ends, unlike the \n of the class dump.
            Assert.Equal("<x type=\"???\">null</x>", Dumper.Dump(null, "x"));
            Assert.Equal("<t type=\"Hashtable\" count=\"1\">\n    <k type=\"int\">1</k>\n</t>", Dumper.Dump(new Hashtable { { "k", 1 } }, "t"));
            Assert.Equal("<e type=\"Exception\">\r\n    <Message type=\"string\">boom</Message>\r\n    <StackTrace type=\"string\"></StackTrace>\r\n    <Source type=\"string\"></Source>\r\n</e>",
                Dumper.Dump(new Exception("boom"), "e"));
        }

        [Fact]
        public void DumpToFile_NamesTheFileAfterTheTimeAndTheDumpName()
        {
            using (var folder = new TempFolder())
            {
                var directory = Path.Combine(folder.Path, "new");
                var path = Dumper.DumpToFile(new Sample(), "root", directory, "crash");

                Assert.Equal(directory, Path.GetDirectoryName(path));
                // The file name is the dump time as yyyy-MM-dd_HH-mm-ss, then the dump name and
                // .dump, inside the directory created for it.
                Assert.Matches(@"^\d{4}-\d{2}-\d{2}_\d{2}-\d{2}-\d{2}_crash\.dump$", Path.GetFileName(path));
                Assert.Equal(Dumper.Dump(new Sample(), "root"), File.ReadAllText(path));
            }
        }
    }
}
