/*
 * Pages Methodic rows in Id order, with the inherited search and exclusions unchanged.
 */
using DataAccess.Entities;

namespace DataAccess.Providers;

public class MethodicsProvider : ItemsProvider<Methodic> {

}
