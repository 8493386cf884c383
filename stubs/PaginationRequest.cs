// Stand-in for the maker's framework (GALREVAN.Framework.Business): the paging part of every query model.
namespace GALREVAN.Framework.Business;

public class PaginationRequest
{
    public int CurrentPage { get; set; } = 1;
    public int PageSize { get; set; } = 20;
}
