/*
 * Builds an exception report holding the process's current and peak working set in KiB and writes
 * it to a file under the application-data folder. Afterwards it raises ExceptionDumped with the
 * exception as sender.
 */
using System;
using System.Diagnostics;
using DortaVo.Extensions;
using DortaVo.IO;
using Environment = System.Environment;

namespace TemtemUpdater.Common
{
	public static class CommonDumper
	{
		public static event EventHandler ExceptionDumped;

		private static object mutex = new object();
		public static void Dump(Exception exception)
		{
			Process process = Process.GetCurrentProcess();
			DumpWrapper dump = new DumpWrapper() { Exception = exception, MaxRam = process.PeakWorkingSet64 / 1024, CurrentRam = process.WorkingSet64 / 1024 };
			// Only one thread at a time can run DumpToFile here.
			lock (mutex)
			{
				Dumper.DumpToFile(dump, exception.GetType().KeywordOrName(), EkPath.From(Environment.SpecialFolder.ApplicationData, "VELRERA", "Exceptions"), null);
			}

			process.Dispose();
			ExceptionDumped?.Invoke(exception, EventArgs.Empty);
		}
	}
}
