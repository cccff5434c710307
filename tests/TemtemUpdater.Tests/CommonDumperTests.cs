/*
 * Checks that CommonDumper.Dump writes a tagged text dump of an exception into the application
 * data Exceptions folder and raises ExceptionDumped with the exception as sender. The test records
 * which folders and files existed beforehand, so its finally block removes only what the dump
 * added.
 */
using System;
using System.IO;
using System.Linq;
using DortaVo.IO;
using TemtemUpdater.Common;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class CommonDumperTests
    {
        [Fact]
        public void Dump_WritesTheWrapperThenRaisesTheEvent()
        {
            var directory = EkPath.From(Environment.SpecialFolder.ApplicationData, "VELRERA", "Exceptions");
            // The first of the parent folder and the Exceptions folder that is missing is the one
            // the dump creates, and deleting it later removes everything below it.
            var created = new[] { Path.GetDirectoryName(directory), directory }.FirstOrDefault(folder => !Directory.Exists(folder));
            var before = created == null ? Directory.GetFiles(directory) : new string[0];
            var exception = new InvalidOperationException("dump me");
            object sender = null;
            EventHandler handler = (s, e) => sender = s;
            CommonDumper.ExceptionDumped += handler;
            try
            {
                CommonDumper.Dump(exception);

                // The event's sender is the dumped exception itself, not CommonDumper.
                Assert.Same(exception, sender);
                var file = Directory.GetFiles(directory).Except(before).Single();
                var text = File.ReadAllText(file);
                Assert.StartsWith("<InvalidOperationException type=\"DumpWrapper\">", text);
                Assert.Contains("<Message type=\"string\">dump me</Message>", text);
                Assert.Contains("<Version type=\"string\">" + typeof(DumpWrapper).Assembly.GetName().Version + "</Version>", text);
                // The RAM reading must be a positive integer with no leading zero.
                Assert.Matches("<CurrentRam type=\"long\">[1-9][0-9]*</CurrentRam>", text);
            }
            finally
            {
                CommonDumper.ExceptionDumped -= handler;
                if (created == null)
                    foreach (var dumped in Directory.GetFiles(directory).Except(before))
                        File.Delete(dumped);
                else if (Directory.Exists(created))
                    Directory.Delete(created, true);
            }
        }
    }
}
