using GALREVAN.SProduction.Business.Models;

namespace GALREVAN.SProduction.Business;

/// <summary>
/// A page of notebooks whose title holds FullTextSearch, ignoring case.
/// </summary>
public class NoteBookQueryModel : FullTextSearchModel
{
}

public class NoteBookModel
{
    public Guid Id { get; set; }
    public string Title { get; set; }
    public string Content { get; set; }
}
