/*
 * Holds one exception report: the exception, memory figures, and the version of the assembly
 * containing this class, which the constructor sets.
 */
using System;
using System.Reflection;

namespace TemtemUpdater.Common
{
	public class DumpWrapper
	{
		public string Version { get; set; }
		public Exception Exception { get; set; }
		public long CurrentRam { get; set; }
		public long MaxRam { get; set; }
		public DumpWrapper()
		{
			Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
	}
}
