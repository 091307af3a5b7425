// Stand-in for the runtime library's procedure base class: only the members that src/ calls.
using System.Globalization;
using System.Threading;
using GeneXus.Application;
namespace GeneXus.Procedure {
	public abstract class GXProcedure
	{
		protected IGxContext context ;
		protected bool IsMain ;

		public abstract void cleanup( );

		public abstract void initialize( );

		protected void exitApplication( )
		{
			// The process is not ended here: a called procedure, and a queued copy, go back to their caller.
		}

		protected WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo uiCulture = CultureInfo.CurrentUICulture;
			return state =>
			{
				CultureInfo.CurrentCulture = culture;
				CultureInfo.CurrentUICulture = uiCulture;
				callback( state);
			};
		}
	}
}
