namespace GALREVAN.SProduction.Entities;

/// <summary>
/// Columns that every record of an application carries.
/// </summary>
public abstract class EntityBase
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid LastModifiedByUserId { get; set; }
}

/// <summary>
/// A record that is looked up by its code and name.
/// </summary>
public abstract class CodeNameEntity : EntityBase
{
    public string Code { get; set; }
    public string Name { get; set; }
}
