/*
 * Tests the DataTable helpers: building a table from objects, exporting it as padded pipe text,
 * and reading rows back into typed objects from a table or a data reader. The second test matches
 * text cells to properties by name under a chosen string comparison and converts them to dates,
 * enums and booleans. It also checks the failures for bad values and unsupported property types.
 */
using System;
using System.Data;
using System.Linq;
using DortaVo.Extensions;
using DortaVo.IO;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class TablesTests
    {
        public enum Kind { Small, Large }

        public class Money
        {
            public decimal Amount { get; set; }
        }

        public class Item
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int? Stock { get; set; }
        }

        public class Tagged
        {
            public System.Collections.Generic.List<int> Tags { get; set; }
        }

        public class Imported
        {
            public DateTime When { get; set; }
            public Kind Kind { get; set; }
            public bool Active { get; set; }
            public Money Price { get; set; }
            public int[] Unsupported { get; set; }
        }

        [Fact]
        public void Tables_ToDataTableExportAndBack()
        {
            var items = new[] { new Item { Id = 7, Name = "bolt", Stock = 3 }, new Item { Id = 123, Name = "nut" } };

            var table = items.ToDataTable("Items");
            // The int? property becomes an int column, since a DataColumn cannot take a Nullable
            // type; the null Stock shows as an empty cell.
            Assert.Equal(typeof(int), table.Columns["Stock"].DataType);
            // Each column is padded to its widest cell, header included: Id to 3 for 123, Stock to
            // 5 for its header; rows are joined with \n.
            Assert.Equal("| Id  | Name | Stock |\n| 7   | bolt | 3     |\n| 123 | nut  |       |", table.Export());

            var back = table.ToTypedEnumerable<Item>().ToList();
            Assert.Equal(new[] { 123, 3 }, new[] { back[1].Id, back[0].Stock.Value });
            Assert.Null(back[1].Stock);

            var reader = table.CreateDataReader();
            var read = reader.GetAll<Item>(true);
            // Passing true closes the reader once its rows are read.
            Assert.True(reader.IsClosed);
            Assert.Equal(new[] { "bolt", "nut" }, read.Select(i => i.Name));
            Assert.Null(read[1].Stock);

            var numbers = new DataTable();
            numbers.Columns.Add("Name", typeof(int));
            numbers.Columns.Add("Amount", typeof(int));
            numbers.Rows.Add(5, 12);
            // Cells are converted to the property type: the int 5 into a string, the int 12 into
            // decimal.
            Assert.Equal("5", numbers.ToTypedEnumerable<Item>().Single().Name);
            Assert.Equal(12m, numbers.ToTypedEnumerable<Money>().Single().Amount);
            Assert.Equal(typeof(System.Collections.Generic.List<int>), new[] { new Tagged() }.ToDataTable().Columns["Tags"].DataType);

            var text = new DataTable();
            text.Columns.Add("Price");
            text.Rows.Add("12.5");
            // The converter is registered statically and stays in force for later calls; Price's
            // text cell goes through it.
            DataTableExtension.AddOrUpdateCustomConverter<Money>(o => new Money { Amount = decimal.Parse((string)o, System.Globalization.CultureInfo.InvariantCulture) });
            Assert.Equal(12.5m, text.ToTypedEnumerable<Imported>().Single().Price.Amount);
        }

        [Fact]
        public void ToTypedEnumerable_TextCells()
        {
            var table = new DataTable();
            table.Columns.Add("when");
            table.Columns.Add("KIND");
            table.Columns.Add("Active");
            table.Rows.Add("2", "1", " Vrai ");
            table.Rows.Add("2021-03-04", "Small");

            var rows = table.ToTypedEnumerable<Imported>(StringComparison.OrdinalIgnoreCase).ToList();
            // With OrdinalIgnoreCase the lower-case when column matches When. The cell "2" maps to
            // 1 January 1900, "1" picks Kind.Large by position, and the padded Vrai reads as true.
            Assert.Equal(new DateTime(1900, 1, 1), rows[0].When);
            Assert.Equal(Kind.Large, rows[0].Kind);
            Assert.True(rows[0].Active);
            Assert.Equal(new DateTime(2021, 3, 4), rows[1].When);
            Assert.Equal(Kind.Small, rows[1].Kind);
            // With the default comparison when no longer matches When, which keeps its default
            // value.
            Assert.Equal(new DateTime(), table.ToTypedEnumerable<Imported>().First().When);

            table.Rows.Add("someday", "0", "1");
            // Unreadable date text fails with InvalidCastException, and an enum number beyond the
            // members with IndexOutOfRangeException.
            Assert.Throws<InvalidCastException>(() => table.ToTypedEnumerable<Imported>(StringComparison.OrdinalIgnoreCase).ToList());
            table.Rows.RemoveAt(2);
            table.Rows.Add("1", "9", "1");
            Assert.Throws<IndexOutOfRangeException>(() => table.ToTypedEnumerable<Imported>(StringComparison.OrdinalIgnoreCase).ToList());

            var unsupported = new DataTable();
            unsupported.Columns.Add("Unsupported");
            unsupported.Rows.Add("1,2");
            // An array property is not supported; a null table reads as empty and exports as null.
            Assert.Throws<NotSupportedException>(() => unsupported.ToTypedEnumerable<Imported>().ToList());
            Assert.Empty(((DataTable)null).ToTypedEnumerable<Imported>());
            Assert.Null(((DataTable)null).Export());
        }
    }
}
