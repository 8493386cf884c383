// Stand-in for the maker's framework (GALREVAN.Framework.ApiUtils.Responses): the response envelopes that the services answer.
namespace GALREVAN.Framework.ApiUtils.Responses;

public class Response
{
    public int Code { get; set; } = 200;
    public string Message { get; set; }
}

public class ResponseObject<T> : Response
{
    public T Data { get; set; }
}

public class ResponsePagination<T> : Response
{
    public List<T> Data { get; set; } = new();
    public int TotalCount { get; set; }
    public int CurrentPage { get; set; }
    public int PageSize { get; set; }
}
