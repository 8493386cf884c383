/*
 * Plain carrier of a work centre's id, code and name.
 */
namespace GALREVAN.SProduction.Business.Models;

public class WorkCenterModel
{
    public Guid Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
}
