/*
 * A notebook entry of one application: a title and free content.
 */
namespace GALREVAN.SProduction.Entities;

public class NoteBook : EntityBase
{
    public string Title { get; set; }
    public string Content { get; set; }
}
