/*
 * A named working period of one application, running from StartDate to EndDate.
 */
namespace GALREVAN.SProduction.Entities;

public class WorkingTime : EntityBase
{
    public string Name { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
