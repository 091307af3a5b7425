using System;
using GeneXus;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Programs;
namespace GeneXus.Programs {
	/// <summary>
	/// Converts XML to JSON-like text through ordered regex replacements and logs every
	/// intermediate stage through debug.
	/// </summary>
	public class xmltojson : GXProcedure
	{

		public xmltojson( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public xmltojson( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_xml ,
							 out string aP1_result )
		{
			this.AV9xml = aP0_xml;
			this.AV8result = "" ;
			initialize();
			executePrivate();
			aP1_result=this.AV8result;
		}

		public string executeUdp( string aP0_xml )
		{
			execute(aP0_xml, out aP1_result);
			return AV8result ;
		}

		public void executeSubmit( string aP0_xml ,
								   out string aP1_result )
		{
			xmltojson objxmltojson;
			objxmltojson = new xmltojson();
			objxmltojson.AV9xml = aP0_xml;
			objxmltojson.AV8result = "" ;
			// The copy that runs on the thread pool gets its own context, set up from this one.
			objxmltojson.context.SetSubmitInitialConfig(context);
			objxmltojson.initialize();
			// The queued copy's result is never written back: aP1_result gets the empty string set
			// above, read before queueing, and the call returns at once while the copy runs.
			aP1_result=objxmltojson.AV8result;
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objxmltojson);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((xmltojson)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("WebDes", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			AV10regexPattern = "(<\\w+[^<]*?)\\s+([\\w-]+)=\"([^\"]+)\">" ;
			AV8result = AV9xml ;
			new debug(context ).execute( "antes:"+AV8result) ;
			// Strips XML declarations and processing instructions such as "<?xml ... ?>", so that
			// later tag patterns never see them as elements.
			AV8result = GxRegex.Replace(AV8result, "\\< *\\?[^>]*?\\? *>", "") ;
			new debug(context ).execute( "2x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Turns a namespace prefix on an element name into an underscore, e.g. "</ns:item"
			// becomes "</ns_item", so the \w[\w-]* name patterns below can match it.
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\/?) *(\\w[\\w-]*\\b):(\\w[\\w-]*\\b)", "<$1$2_$3") ;
			new debug(context ).execute( "3x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Rewrites a self-closing tag as a pair of tags with a space after "<", e.g. "<a
			// x=\"1\"/>" becomes "< a x=\"1\"></a>"; the leading space is what the "< \/" pattern in
			// step 11 expects.
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\w[\\w-]*\\b)([^>]*?)\\/ *>", "< $1$2></$1>") ;
			new debug(context ).execute( "4x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "(\\w[\\w-]*\\b):(\\w[\\w-]*\\b) *= *\"([^>]*?)\"", "$1_$2=\"$3\"") ;
			new debug(context ).execute( "5x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// An element that has attributes and text gets its text folded into a value attribute,
			// e.g. "<a id=\"1\">hi</a>" becomes "< a id=\"1\" value=\"hi\"></a>". This must run before
			// step 7, which handles only attribute-free elements.
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\w[\\w-]*\\b)((?: *\\w[\\w-]* *= *\" *[^\"]*?\")+ *)>( *[^< ]*?\\b.*?)< *\\/ *\\1 *>", "< $1$2 value=\"$3\"></$1>") ;
			new debug(context ).execute( "6x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Leaf elements without attributes become pairs, e.g. "<b>2</b>" becomes
			// "\"b\":\"2\",".
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\w[\\w-]*\\b) *>([^<>]*?)< *\\/ *\\1 *>", "\"$1\":\"$2\",") ;
			new debug(context ).execute( "7x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Uses the same pattern as step 7 on the text it produced. Only a match that step 7
			// left unmatched would be wrapped as "\"name\":[{...}],".
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\w[\\w-]*\\b) *>([^<>]*?)< *\\/ *\\1 *>", "\"$1\":[{$2}],") ;
			new debug(context ).execute( "8x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\w[\\w-]*\\b) *>(?=(\"\\w[\\w-]*\\b)\":\\{.*?\\},\\2)(.*?)< *\\/ *\\1 *>", "\"$1\":{}$3},") ;
			new debug(context ).execute( "9x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "/],\\s*?\".*?\": *\\[", ",") ;
			new debug(context ).execute( "10x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "\\< \\/(\\w[\\w-]*\\b)\\},\\{\\1>", "},{") ;
			new debug(context ).execute( "11x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Every remaining opening tag, with or without attributes, becomes "\"name\":{";
			// attribute text is dropped here. Steps that need the tag text must come before this
			// one.
			AV8result = GxRegex.Replace(AV8result, "\\< *(\\w[\\w-]*\\b)[^>]*?>", "\"$1\":{") ;
			new debug(context ).execute( "x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Every remaining closing tag becomes "},".
			AV8result = GxRegex.Replace(AV8result, "\\< *\\/ *\\w[\\w-]* *>", "},") ;
			new debug(context ).execute( "12x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "\\} *,(?= *(\\}|\\]))", "}") ;
			new debug(context ).execute( "13x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "] *,(?= *(\\}|\\]))", "]") ;
			new debug(context ).execute( "14x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			AV8result = GxRegex.Replace(AV8result, "\" *,(?= *(\\}|\\]))", "\"") ;
			new debug(context ).execute( "15x:"+StringUtil.Str( (decimal)(AV11x), 4, 0)+"======>"+AV8result) ;
			// Line breaks are removed before the comma clean-up, so ", }" and ",}" can be matched
			// across what were separate lines.
			AV8result = StringUtil.StringReplace( AV8result, StringUtil.Chr( 10), "") ;
			AV8result = StringUtil.StringReplace( AV8result, StringUtil.Chr( 13), "") ;
			AV8result = StringUtil.StringReplace( AV8result, StringUtil.NewLine( ), "") ;
			AV8result = StringUtil.StringReplace( AV8result, ", }", "}") ;
			AV8result = StringUtil.StringReplace( AV8result, ",}", "}") ;
			// Runs after the ", }" and ",}" replacements and drops only the comma left at the end, so
			// the commas between sibling objects stay.
			AV8result = GxRegex.Replace( AV8result, ",$", "") ;
			// The braces wrap the whole text as a single outer object; an empty input gives "{}".
			AV8result = "{"+AV8result+"}" ;
			new debug(context ).execute( "=================================") ;
			new debug(context ).execute( "xmltojson:"+StringUtil.NewLine( )+AV8result) ;
			new debug(context ).execute( "=================================") ;
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV10regexPattern = "" ;
			context.Gx_err = 0;
		}

		private short AV11x ;
		private string AV10regexPattern ;
		private string AV9xml ;
		private string AV8result ;
		private string aP1_result ;
	}

}
