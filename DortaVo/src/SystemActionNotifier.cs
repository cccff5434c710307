using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using DortaVo.Extensions;

namespace DortaVo
{
    /// <summary>
    /// Provides basic notifier for important system actions
    /// </summary>
    public class SystemActionNotifier
    {
        /// <summary>
        /// Event occurs when new drive is connected to system
        /// </summary>
        public event DriveConnectedEventHandler DriveConnected;

        /// <summary>
        /// Handler of connection new drive to system
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="connectionEventArgs"></param>
        public delegate void DriveConnectedEventHandler(object sender, DriveConnectionEventArgs connectionEventArgs);

        /// <summary>
        /// Event occurs when drive is disconnected from system
        /// </summary>
        public event DriveDisconnectedEventHandler DriveDisconnected;

        /// <summary>
        /// Handler of disconnection drive from system
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="connectionEventArgs"></param>
        public delegate void DriveDisconnectedEventHandler(object sender, DriveConnectionEventArgs connectionEventArgs);



        /// <summary>
        /// 1 while a tick runs, so an overlapping tick returns at once. System.Timers.Timer
        /// raises Elapsed on thread-pool threads, so a slow scan or handler could otherwise run
        /// twice at the same time. It is taken atomically and released even when a handler throws.
        /// </summary>
        int _working;

        List<DriveInfo> _drives;

        /// <summary>
        /// Constructs a new <see cref="SystemActionNotifier"/> instance
        /// </summary>
        public SystemActionNotifier()
        {
            _drives = new List<DriveInfo>();
            //Watch to mounted drives
            var timer = new System.Timers.Timer();
            // Polls the drive list every 70 ms.
            timer.Interval = 70;
            timer.Elapsed += TimerOnElapsed;
            timer.Enabled = true;
        }

        private void TimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            if (System.Threading.Interlocked.Exchange(ref _working, 1) == 1)
                return;

            try
            {
                var drives = DriveInfo.GetDrives();
                // Drives are matched by Name only. Because _drives starts empty, the first tick
                // reports every drive already present as connected.
                var connected = drives.Where(info => _drives.All(driveInfo => info.Name != driveInfo.Name)).ToList();
                var disconnected = _drives.Where(info => drives.All(driveInfo => info.Name != driveInfo.Name)).ToList();
                // The new snapshot is stored before the events fire, so handlers run after the list
                // has been updated.
                _drives = drives.ToList();

                if (connected.Any())
                    DriveConnected?.Invoke(this, new DriveConnectionEventArgs(connected));

                if (disconnected.Any())
                    DriveDisconnected?.Invoke(this, new DriveConnectionEventArgs(disconnected));
            }
            finally
            {
                _working = 0;
            }
        }
    }
}
