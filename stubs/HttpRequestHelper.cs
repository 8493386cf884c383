// Stand-in for the maker's framework and the suite's sign-in (GALREVAN.Framework.ApiUtils.Utils):
// the user comes from the X-User-Id and X-Application-Id headers, the explicit application id from ?applicationId=.
using GALREVAN.Framework.Common;
using Microsoft.AspNetCore.Http;

namespace GALREVAN.Framework.ApiUtils.Utils;

public interface IHttpRequestHelper
{
    RequestUser GetRequestUser();
    Guid? GetApplicationId();
}

public class HttpRequestHelper : IHttpRequestHelper
{
    private readonly IHttpContextAccessor _contextAccessor;

    public HttpRequestHelper(IHttpContextAccessor contextAccessor)
    {
        _contextAccessor = contextAccessor;
    }

    private HttpRequest Request => _contextAccessor.HttpContext.Request;

    public RequestUser GetRequestUser()
    {
        Guid.TryParse(Request.Headers["X-User-Id"], out var userId);
        Guid.TryParse(Request.Headers["X-Application-Id"], out var applicationId);
        return new RequestUser { UserId = userId, ApplicationId = applicationId };
    }

    public Guid? GetApplicationId()
    {
        return Guid.TryParse(Request.Query["applicationId"], out var applicationId) ? applicationId : null;
    }
}
