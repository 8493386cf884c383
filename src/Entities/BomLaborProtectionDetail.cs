/*
 * A bill line: header id, product and quantity, without the EntityBase columns.
 */
namespace GALREVAN.SProduction.Entities;

public class BomLaborProtectionDetail
{
    public Guid Id { get; set; }
    public Guid BomLaborProtectionId { get; set; }
    public Guid ProductId { get; set; }
    public decimal Quantity { get; set; }
}
