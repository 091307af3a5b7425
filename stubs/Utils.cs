// Stand-ins for the runtime library's helpers: only the members that src/ calls.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using GeneXus.Application;
namespace GeneXus.Utils {
	public class LocalUtil
	{
		// The date is year first, the one order that src/ asks for, so dateFormat is not read;
		// a dateLength of 10 gives a four-digit year and ampm 0 a 24-hour time.
		public string TToC( DateTime value, int dateLength, int timeLength, int ampm, int dateFormat, string dateSep, string timeSep, string dateTimeSep )
		{
			string date = value.ToString( ( dateLength >= 10 ? "yyyy" : "yy") + "'" + dateSep + "'MM'" + dateSep + "'dd", CultureInfo.InvariantCulture);
			string time = value.ToString( ( ampm == 0 ? "HH" : "hh") + "'" + timeSep + "'mm'" + timeSep + "'ss", CultureInfo.InvariantCulture);
			return date + dateTimeSep + time.Substring( 0, Math.Min( timeLength, time.Length));
		}
	}

	public static class DateTimeUtil
	{
		public static DateTime Now( IGxContext context )
		{
			return DateTime.Now;
		}
	}

	public static class StringUtil
	{
		public static string Format( string format, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9 )
		{
			string[] p = { p1, p2, p3, p4, p5, p6, p7, p8, p9 };
			return Regex.Replace( format, "%([1-9])", m => p[m.Groups[1].Value[0] - '1']);
		}

		public static string Str( decimal value, int length, int decimals )
		{
			return Math.Round( value, decimals).ToString( "F" + decimals, CultureInfo.InvariantCulture).PadLeft( length);
		}

		public static string StringReplace( string text, string oldValue, string newValue )
		{
			return text.Replace( oldValue, newValue);
		}

		public static string Chr( int code )
		{
			return ((char)code).ToString( );
		}

		public static string NewLine( )
		{
			return Environment.NewLine;
		}
	}

	public static class GxRegex
	{
		public static string Replace( string input, string pattern, string replacement )
		{
			return Regex.Replace( input, pattern, replacement);
		}
	}

	public static class GXUtil
	{
		// There is no event log here, so the source and the exception go to standard error.
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e);
		}
	}
}
