/*
 * A work centre: nothing beyond a code, a name and the EntityBase columns.
 */
namespace GALREVAN.SProduction.Entities;

public class WorkCenter : CodeNameEntity
{
}
