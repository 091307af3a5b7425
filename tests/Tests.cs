using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using GeneXus.Programs;
using Xunit;

// One class, so that no two tests swap standard error, where the log goes, at once.
public class Tests
{
	const string Xml = "<?xml version=\"1.0\"?><ns:order><id>42</id><items><item><sku>A1</sku></item><item><sku>B2</sku></item></items></ns:order>";
	const string Json = "{\"ns_order\":{\"id\":\"42\",\"items\":{\"item\":[{\"sku\":\"A1\"}],\"item\":[{\"sku\":\"B2\"}]}}}";
	const string Line = @"(?m)^INFO \d{4}/\d\d/\d\d \d\d:\d\d:\d\d \[devtrace\] - ";

	// Runs the job with standard error captured, then waits until the log matches the pattern.
	static string Log( Action job, string pattern )
	{
		StringWriter log = new StringWriter( );
		Console.SetError( log);
		job( );
		Func<string> read = ( ) => { lock ( Console.Error ) return log.ToString( ); };
		SpinWait.SpinUntil( ( ) => Regex.IsMatch( read( ), pattern), 10000);
		return read( );
	}

	[Fact]
	public void DebugWritesOneTraceLine( )
	{
		Assert.Matches( Line + "hello\r?$", Log( ( ) => new debug( ).execute( "hello"), "hello"));
	}

	[Fact]
	public void DebugSubmitWritesTheLineFromThePool( )
	{
		Assert.Matches( Line + "queued\r?$", Log( ( ) => new debug( ).executeSubmit( "queued"), "queued"));
	}

	[Fact]
	public void XmlBecomesJsonAndEveryStageIsLogged( )
	{
		string result = null, empty = null;
		string log = Log( ( ) => { result = new xmltojson( ).executeUdp( Xml); new xmltojson( ).execute( "", out empty); }, "");
		Assert.Equal( Json, result);
		Assert.Equal( "{}", empty);
		// One-letter names, an empty element, sibling objects, text beside a plain and a prefixed attribute.
		Assert.Equal( "{\"r\":{\"a\":\"\",\"b\":{\"c\":[{\"d\":\"1\"}]},\"e\":{\"f\":[{\"g\":\"2\"}]},\"h\":{},\"i\":{}}}",
			new xmltojson( ).executeUdp( "<r><a/><b><c><d>1</d></c></b><e><f><g>2</g></f></e><h id=\"1\">hi</h><i x:y=\"2\">t</i></r>"));
		Assert.Matches( Line + "antes:<\\?xml", log);
		Assert.Matches( Line + "15x:   0======>", log);
		Assert.Contains( "xmltojson:" + Environment.NewLine + Json, log);
	}

	[Fact]
	public void XmlSubmitReturnsEmptyAtOnceAndLogsTheResult( )
	{
		string result = null;
		string log = Log( ( ) => new xmltojson( ).executeSubmit( Xml, out result), Regex.Escape( "xmltojson:" + Environment.NewLine + Json));
		Assert.Equal( "", result);
		Assert.Contains( "xmltojson:" + Environment.NewLine + Json, log);
	}
}
