using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business.Models;

public class BomlaborProtectionViewModel
{
    public Guid Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
}

/// <summary>
/// A labour-protection bill of material: its header with its details.
/// </summary>
public class BomlaborProtectionResponseModel
{
    public BomLaborProtection Header { get; set; }
    public List<BomLaborProtectionDetail> Details { get; set; }
}
