/*
 * A production with a code, a name and a decimal quantity.
 */
namespace GALREVAN.SProduction.Entities;

public class Production : CodeNameEntity
{
    public decimal Quantity { get; set; }
}
