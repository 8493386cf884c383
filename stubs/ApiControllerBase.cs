// Stand-in for the maker's framework (GALREVAN.Framework.ApiUtils.Controllers): runs an action for the request's
// user and answers its result; a Response keeps its own code, an exception answers 500 with its message.
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Common;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GALREVAN.Framework.ApiUtils.Controllers;

public abstract class ApiControllerBase : ControllerBase
{
    private readonly IHttpRequestHelper _httpRequestHelper;
    private readonly ILogger<ApiControllerBase> _logger;

    protected ApiControllerBase(IHttpRequestHelper httpRequestHelper, ILogger<ApiControllerBase> logger) : this(logger)
    {
        _httpRequestHelper = httpRequestHelper;
    }

    protected ApiControllerBase(ILogger<ApiControllerBase> logger)
    {
        _logger = logger;
    }

    protected async Task<IActionResult> ExecuteFunction<T>(Func<RequestUser, Guid?, Task<T>> function)
    {
        try
        {
            var helper = _httpRequestHelper ?? HttpContext.RequestServices.GetRequiredService<IHttpRequestHelper>();
            var result = await function(helper.GetRequestUser(), helper.GetApplicationId());
            if (result is Response response) return StatusCode(response.Code, response);
            return Ok(new ResponseObject<T> { Data = result });
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Request failed");
            return StatusCode(500, new Response { Code = 500, Message = exception.Message });
        }
    }
}
