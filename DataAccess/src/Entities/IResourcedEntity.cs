/*
 * Exposes a nullable resource id, so an entity may have none.
 */
namespace DataAccess.Entities;

public interface IResourcedEntity
{
    long? IdResource { get; set; }
}
