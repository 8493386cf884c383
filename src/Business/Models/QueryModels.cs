using GALREVAN.Framework.Business;

namespace GALREVAN.SProduction.Business.Models;

/// <summary>
/// A page of records that hold FullTextSearch (in their code or name, or a notebook's title), ignoring case.
/// </summary>
public class FullTextSearchModel : PaginationRequest
{
    public string FullTextSearch { get; set; }
}

public class ProductionQueryModel : FullTextSearchModel
{
}

public class WorkCenterQueryModel : FullTextSearchModel
{
}

public class BomlaborProtectionRequestModel : FullTextSearchModel
{
}

/// <summary>
/// A page of working times that start on or after StartDate.
/// </summary>
public class WorkingTimeQueryModel : PaginationRequest
{
    public DateTime? StartDate { get; set; }
}
