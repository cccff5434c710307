/*
 * Tests ReflectiveFormat.Exec and the FormatString extension, which fill {Path} or {Path:format}
 * placeholders by following property paths such as Date.Month on a source object.
 */
using System;
using DortaVo;
using DortaVo.Extensions;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class ReflectiveFormatTests
    {
        public class Owner
        {
            public string Name { get; set; }
            public Owner Parent { get; set; }
        }

        [Fact]
        public void Exec_FillsEveryPlaceholderForm()
        {
            var source = new { Count = 7, Date = new DateTime(2021, 3, 4) };

            // A path the source lacks, like Other, stays in the output with its braces; an empty
            // format after the colon prints the plain value.
            Assert.Equal("7 007 03 {Other}", ReflectiveFormat.Exec("{Count} {Count:D3} {Date.Month:D2} {Other}", source));
            Assert.Equal("2021", source.FormatString("{Date.Year}"));
            Assert.Equal("3", ReflectiveFormat.Exec("{Date.Month:}", source));
        }

        [Fact]
        public void Exec_ValuesAreNotExpandedAndMissingPathsPrintThemselves()
        {
            var owner = new Owner { Name = "{Parent.Name}" };

            // The Name value is not expanded again. With the third argument false, the path
            // through the null Parent prints as bare text; with the default, a null along a path
            // prints nothing, as the last line shows.
            Assert.Equal("{Parent.Name} Parent.Name", ReflectiveFormat.Exec("{Name} {Parent.Name}", owner, false));
            Assert.Equal("Nope", ReflectiveFormat.Exec("{Name.Nope}", new Owner { Name = "x" }));
            Assert.Equal("xyz", ReflectiveFormat.Exec("x{Name}y{Parent.Name}z{Parent.Parent.Name}", new Owner { Parent = new Owner() }));
        }
    }
}
