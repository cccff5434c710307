/*
 * Checks a set of reflection helpers against small nested fixture types. The helpers cover copying
 * properties between objects, listing enum members and reading their attributes, and pulling the
 * property out of a lambda expression. Display-attribute lookup, which also reads a metadata
 * class, and assembly resource and path helpers are covered too. Each fixture type exists only to
 * give the single test a known shape to inspect.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DortaVo;
using DortaVo.Extensions;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class ReflectionTests
    {
        public enum Level
        {
            [Description("lowest")] Low,
            High
        }

        public class Source
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Count { get; set; }
        }

        public class Destination
        {
            public int Id { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Nullable here while Source.Count is a plain int, so the mapping check has one
            /// property pair whose types differ.
            /// </summary>
            public int? Count { get; set; }
            public string ReadOnly => "fixed";
        }

        /// <summary>
        /// Lets PersonMetadata supply attributes for Person's properties; the lookup below expects
        /// Name's display name to come from there.
        /// </summary>
        [MetadataType(typeof(PersonMetadata))]
        public class Person
        {
            [Display(Name = "Identifier")] public int Id { get; set; }
            public string Name { get; set; }
            public int Age { get; set; }
        }

        public class PersonMetadata
        {
            [Display(Name = "Full name")] public string Name { get; set; }
        }

        [Fact]
        public void ReflectionHelpers()
        {
            var destination = new Destination { Count = 5 };
            Mapper.SimpleMap(new Source { Id = 1, Name = "a", Count = 9 }, destination);
            Assert.Equal(1, destination.Id);
            Assert.Equal("a", destination.Name);
            // Count keeps its 5: the source's int value 9 is not copied onto the int? property,
            // while Id and Name, whose types match, are.
            Assert.Equal(5, destination.Count);

            Assert.Equal(new[] { Level.Low, Level.High }, EnumHelper.GetElements<Level>());
            Assert.Equal("lowest", EnumHelper.GetAttribute<Level, DescriptionAttribute>(Level.Low).Description);
            Assert.True(EnumHelper.HasAttribute<Level, DescriptionAttribute>(Level.Low));
            // 5 names no Level member, so the attribute lookup is expected to give null rather
            // than throw.
            Assert.Null(EnumHelper.GetAttribute<Level, DescriptionAttribute>((Level)5));

            Expression<Func<Source, string>> name = s => s.Name;
            Expression<Func<Source, object>> boxed = s => s.Count;
            Expression<Func<Source, int>> computed = s => s.Id + 1;
            Assert.Equal("Name", name.GetProperty().Name);
            // The object-typed lambda wraps s.Count in a boxing conversion, and the helper is
            // still expected to reach the property beneath it; an arithmetic body yields null.
            Assert.Equal("Count", boxed.GetProperty().Name);
            Assert.Null(computed.GetProperty());

            var properties = typeof(Person).GetProperties().ToDictionary(p => p.Name);
            Assert.Equal("Identifier", properties["Id"].GetCustomAttributesByType<DisplayAttribute, Person>(true).Name);
            // Name has no attribute on Person itself, so Full name is read from PersonMetadata;
            // Age has one in neither place and gives null.
            Assert.Equal("Full name", properties["Name"].GetCustomAttributesByType<DisplayAttribute, Person>(true).Name);
            Assert.Null(properties["Age"].GetCustomAttributesByType<DisplayAttribute, Person>(true));
            Assert.Equal("Full name", properties["Name"].GetCustomAttributesByType<DisplayAttribute>(typeof(Person), true).Name);
            // A null PropertyInfo is expected to give null instead of an exception.
            Assert.Null(((PropertyInfo)null).GetCustomAttributesByType<DisplayAttribute>(typeof(Person), true));

            var assembly = typeof(ReflectionTests).Assembly;
            // The full manifest resource name is needed; a name matching no resource is expected
            // to throw ArgumentNullException.
            Assert.Equal("embedded text", assembly.ReadFileResource("TemtemUpdater.Tests.resource.txt"));
            Assert.Throws<ArgumentNullException>(() => assembly.ReadFileResource("missing.txt"));
            Assert.Equal(Path.Combine(Path.GetDirectoryName(assembly.Location), "data", "a.txt"), assembly.From("data", "a.txt"));
            // The long is read as ticks counted from DateTime.MinValue: 10,000,000 ticks of 100 ns
            // make one second.
            Assert.Equal(DateTime.MinValue.AddSeconds(1), 10000000L.ToDateTime());
        }
    }
}
