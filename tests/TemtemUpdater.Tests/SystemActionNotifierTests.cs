/*
 * Tests that a newly created SystemActionNotifier raises DriveConnected on its own, with every
 * drive the system lists.
 */
using System.IO;
using System.Linq;
using System.Threading;
using DortaVo;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class SystemActionNotifierTests
    {
        [Fact]
        public void FirstTick_ReportsEveryDriveAsConnected()
        {
            DriveConnectionEventArgs args = null;
            using (var raised = new ManualResetEventSlim())
            {
                var notifier = new SystemActionNotifier();
                notifier.DriveConnected += (sender, e) =>
                {
                    // Only the first event's arguments are kept; the wait gives up after five
                    // seconds and then fails the test.
                    args = args ?? e;
                    raised.Set();
                };

                Assert.True(raised.Wait(5000));
            }

            Assert.Equal(DriveInfo.GetDrives().Select(d => d.Name).OrderBy(n => n), args.Drives.Select(d => d.Name).OrderBy(n => n));
        }
    }
}
