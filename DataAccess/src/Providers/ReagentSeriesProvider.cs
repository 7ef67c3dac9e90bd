/*
 * Serves reagent series through the base items provider without overriding any query building.
 */
using DataAccess.Entities;
using SubSonic.Query;

namespace DataAccess.Providers;

public class ReagentSeriesProvider : ItemsProvider<ReagentSerie> {

}
