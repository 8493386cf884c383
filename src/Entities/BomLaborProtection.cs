/*
 * Labour-protection header: a code and a name with the EntityBase columns.
 */
namespace GALREVAN.SProduction.Entities;

public class BomLaborProtection : CodeNameEntity
{
}
