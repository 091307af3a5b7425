// Stand-in for the runtime library's data store loader: only the member that src/ calls.
using GeneXus.Application;
namespace GeneXus.Data.NTier {
	public static class DataStoreUtil
	{
		public static void LoadDataStores( IGxContext context )
		{
			// This program declares no data stores, so there is nothing to load.
		}
	}
}
