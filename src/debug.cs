/*
 * Writes one info log entry made of the current time, the text " [devtrace] - " and the caller's
 * message. A caller that passes its own context shares it and leaves its connections open. The
 * parameterless constructor builds a new context and marks itself main, so its cleanup closes
 * those connections.
 */
using System;
using GeneXus;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class debug : GXProcedure
	{

		public debug( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("WorkWithPlusTheme");
		}

		public debug( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_parm1_VARCHAR )
		{
			this.AV8parm1_VARCHAR = aP0_parm1_VARCHAR;
			initialize();
			executePrivate();
		}

		public void executeSubmit( string aP0_parm1_VARCHAR )
		{
			debug objdebug;
			objdebug = new debug();
			objdebug.AV8parm1_VARCHAR = aP0_parm1_VARCHAR;
			objdebug.context.SetSubmitInitialConfig(context);
			objdebug.initialize();
			// The copy runs on a pool thread and this call returns at once. An exception there is
			// logged to the event log and then rethrown on that thread.
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objdebug);
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((debug)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("WebDes", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			// The time is formatted through the context's local settings with "/" and ":"
			// separators, so the entry's prefix follows that context's date format.
			new GeneXus.Core.genexus.common.SdtLog(context).info( StringUtil.Format( "%1", context.localUtil.TToC( DateTimeUtil.Now( context), 10, 8, 0, 3, "/", ":", " "), "", "", "", "", "", "", "", "")+" [devtrace] - "+AV8parm1_VARCHAR) ;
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
			context.Gx_err = 0;
		}

		private string AV8parm1_VARCHAR ;
	}

}
