using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DortaVo.Extensions;
using DortaVo.IO;
using TemtemUpdater.Common;

namespace DortaVo.Example
{
    /// <summary>
    /// Prints the average, quartiles and standard deviation of the numbers given on the command
    /// line, then the numbers as a pipe grid. An argument that is not a number is reported and
    /// its exception dumped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var values = new List<double>();
            foreach (var arg in args)
            {
                try
                {
                    values.Add(double.Parse(arg, CultureInfo.InvariantCulture));
                }
                catch (FormatException exception)
                {
                    Console.WriteLine($"'{arg}' is not a number.");
                    CommonDumper.Dump(exception);
                    Console.WriteLine("Its exception was dumped to " + EkPath.From(Environment.SpecialFolder.ApplicationData, "VELRERA", "Exceptions"));
                }
            }
            if (values.Count == 0)
            {
                Console.WriteLine("Usage: mono DortaVo.Example.exe NUMBER [NUMBER...]");
                return 1;
            }

            Console.WriteLine($"Average:            {ExtendMath.Avg(values.ToArray())}");
            Console.WriteLine($"Q1, median, Q3:     {values.GetQuartile(Quartile.Q1)}, {values.GetQuartile(Quartile.Median)}, {values.GetQuartile(Quartile.Q3)}");
            Console.WriteLine($"Standard deviation: {values.GetStandardDeviation()}");
            Console.WriteLine(values.Select((value, index) => new { Index = index + 1, Value = value }).ToDataTable("Values").Export());
            return 0;
        }
    }
}
