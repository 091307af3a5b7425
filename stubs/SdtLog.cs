// Stand-in for the runtime library's log: writes each line to standard error, marked with its level.
using System;
using GeneXus.Application;
namespace GeneXus.Core.genexus.common {
	public class SdtLog
	{
		public SdtLog( IGxContext context )
		{
		}

		public void info( string message )
		{
			Console.Error.WriteLine( "INFO " + message);
		}
	}
}
