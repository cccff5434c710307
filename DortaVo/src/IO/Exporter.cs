/*
 * Renders a DataTable as a fixed-width text grid with pipe separators, or returns null for a null
 * table. A first pass converts each cell to a string and records, per column, the longest of the
 * header and its values; a second pass pads every cell to that width.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaVo.Extensions;

namespace DortaVo.IO
{
    public static class Exporter
    {
        public static string Export(this DataTable table)
        {
            if (table == null)
                return null;
            var colNames = (from DataColumn column in table.Columns
                            select column.ColumnName).ToList();

            var grid = new List<Dictionary<string, string>>();

            var line = table.Rows.Cast<DataRow>();

            // Widths start at the header length, so a column "Id" holding "7" and "123" ends at
            // width 3 and its header prints as "| Id  |".
            var maxLength = colNames.ToDictionary(s => s, s => s.Length);

            foreach (var row in line)
            {
                var rowList = new Dictionary<string, string>();
                grid.Add(rowList);
                foreach (var s in colNames)
                {
                    rowList.Add(s, row[s]?.ToString() ?? String.Empty);
                    maxLength[s] = Math.Max(rowList[s].Length, maxLength[s]);
                }
            }

            var res = "|" + colNames.Select(s => " " + s.PadRight(maxLength[s]) + " ").StringJoin("|") + "|";
            foreach (var rowList in grid)
            {
                res += "\n|";
                foreach (var s in colNames)
                {
                    res += " " + rowList[s].PadRight(maxLength[s]) + " |";
                }
            }

            return res;
        }

    }
}
