// Stand-in for the runtime library's context: only the members that src/ calls.
using GeneXus.Utils;
namespace GeneXus.Application {
	public interface IGxContext
	{
		short Gx_err { get; set; }
		LocalUtil localUtil { get; }
		void SetDefaultTheme( string theme );
		void SetSubmitInitialConfig( IGxContext context );
		void CloseConnections( );
	}

	public class GxContext : IGxContext
	{
		public short Gx_err { get; set; }
		public LocalUtil localUtil { get; private set; } = new LocalUtil( );
		private string theme ;

		public void SetDefaultTheme( string theme )
		{
			this.theme = theme;
		}

		public void SetSubmitInitialConfig( IGxContext context )
		{
			theme = (( GxContext)context).theme;
			localUtil = context.localUtil;
		}

		public void CloseConnections( )
		{
			// No data stores are declared in this program, so there is no connection to close.
		}
	}
}
