using System;
using System.IO;
namespace GeneXus.Programs {
	public class program
	{
		// Reads XML from the file named by the first argument, or from standard input, and prints it converted.
		public static void Main( string[] args )
		{
			string xml = args.Length > 0 ? File.ReadAllText( args[0]) : Console.In.ReadToEnd( );
			Console.WriteLine( new xmltojson( ).executeUdp( xml));
		}
	}
}
