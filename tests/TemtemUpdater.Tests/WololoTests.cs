/*
 * Tests Wololo, a registry of conversions between types. It covers built-in conversions of text
 * and numbers, fallback values, conversions added at run time, and how a lookup picks among
 * registered type pairs. Registrations go through static methods, so one test's additions can be
 * seen by another.
 */
using System;
using System.Text;
using DortaVo;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class WololoTests
    {
        public class Animal { }
        public class Dog : Animal { }
        public class Cat : Animal { }
        public class Label { public string Text; }
        public class LoudLabel : Label { }
        public enum Color { Red, Green }

        [Fact]
        public void Conversions_BuiltInAndAdded()
        {
            Assert.True(Wololo.TryConvert("42", out int number));
            Assert.Equal(42, number);
            Assert.True(3L.TryConvert(out double real));
            Assert.Equal(3d, real);
            Assert.Equal(12, "12".DoWololo<int>());
            // Text that cannot be converted gives back the fallback passed in.
            Assert.Equal(5, "twelve".DoWololo(5));

            Assert.False(Wololo.HasConversion<Dog, LoudLabel>());
            // AddOrUpdateConversion returns false when it adds a new pair and true when it
            // replaces one; the replacement is what TryConvert then uses.
            Assert.False(Wololo.AddOrUpdateConversion<Dog, LoudLabel>(dog => new LoudLabel { Text = "dog" }));
            Assert.True(Wololo.AddOrUpdateConversion<Dog, LoudLabel>(dog => new LoudLabel { Text = "good dog" }));
            Assert.True(Wololo.HasConversion<Dog, LoudLabel>());
            Assert.True(new Dog().TryConvert(out LoudLabel label));
            Assert.Equal("good dog", label.Text);
        }

        [Fact]
        public void Lookup_PrefersExactTypesThenDerivedOutputThenDerivedInput()
        {
            Wololo.AddOrUpdateConversion<Animal, Label>(animal => new Label { Text = "animal" });
            Wololo.AddOrUpdateConversion<Cat, LoudLabel>(cat => new LoudLabel { Text = "loud cat" });
            Wololo.AddOrUpdateConversion<Dog, Label>(dog => new Label { Text = "dog" });

            // No Cat to Label conversion exists, so Cat to LoudLabel, with a more derived output,
            // wins over Animal to Label, with a more derived input.
            Assert.True(new Cat().TryConvert(out Label cat));
            Assert.Equal("loud cat", cat.Text);
            Assert.True(new Dog().TryConvert(out Label dog));
            Assert.Equal("dog", dog.Text);
            // HasConversion looks only at exact pairs unless passed true.
            Assert.False(Wololo.HasConversion<Cat, Label>());
            Assert.True(Wololo.HasConversion<Cat, Label>(true));
            // Animal to LoudLabel finds nothing: Animal to Label outputs a base type and Cat to
            // LoudLabel needs a more derived input, so the out value is null.
            Assert.False(new Animal().TryConvert(out LoudLabel none));
            Assert.Null(none);
        }

        [Fact]
        public void Conversions_NullEnumsAndSeparators()
        {
            // null converts to the type's default value, and an enum comes from its name or from a
            // number.
            Assert.True(Wololo.TryConvert(null, out int zero));
            Assert.Equal(0, zero);
            Assert.True(Wololo.TryConvert("Green", out Color green));
            Assert.Equal(Color.Green, green);
            Assert.False(Wololo.TryConvert("Purple", out Color _));
            Assert.True(Wololo.TryConvert(1L, out Color fromLong));
            Assert.Equal(Color.Green, fromLong);

            // Separators are normalised for a source the number converter takes only as text.
            Assert.True(new StringBuilder("1,234,567").TryConvert(out double grouped));
            Assert.Equal(1234567d, grouped);
            Assert.True(new StringBuilder("1.234,5").TryConvert(out decimal commaLast));
            Assert.Equal(1234.5m, commaLast);
            Assert.True(new StringBuilder("1,234.5").TryConvert(out decimal dotLast));
            Assert.Equal(1234.5m, dotLast);
            Assert.True(new StringBuilder("1,5").TryConvert(out double single));
            Assert.Equal(1.5d, single);
            Assert.Equal(new DateTime(2021, 3, 4), "2021-03-04".DoWololo<DateTime>());
        }
    }
}
