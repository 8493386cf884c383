/*
 * Exposes the bom-labor-protection REST resource under a versioned route and forwards each request
 * to the injected IBomLaborProtectionService. Every action puts its work in a lambda passed to the
 * base ExecuteFunction. That method supplies the calling user and an optional application id, and
 * turns the lambda's returned value into the action result. Create and Update make the same
 * SaveAsync call. The only difference is that Update first stamps the route id onto the header.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using System;
using GALREVAN.SProduction.Business;
using GALREVAN.SProduction.Business.Models;
using System.Text.Json;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Apis.Controllers;

/// <summary>
///     Api contains information about BomLaborProtectionController
/// </summary>
[ApiVersion("1.0")]
[Route("v{api-version:apiVersion}/bom-labor-protection")]
[ApiController]
public class BomLaborProtectionController : ApiControllerBase
{
    private readonly IBomLaborProtectionService _bomLaborProtectionService;
    public BomLaborProtectionController(IHttpRequestHelper httpRequestHelper, ILogger<ApiControllerBase> logger, IBomLaborProtectionService bomLaborProtectionService) : base(httpRequestHelper, logger)
    {
        _bomLaborProtectionService = bomLaborProtectionService;
    }

    [HttpGet]
    [ProducesResponseType(typeof(ResponsePagination<BomlaborProtectionViewModel>), 200)]
    public async Task<IActionResult> GetAll(
        [FromQuery] int currentPage = 1,
        [FromQuery] int pageSize = 20,
        [FromQuery] string queryString = "{ }")
    {
        return await ExecuteFunction(async (RequestUser user, Guid? applicationId) =>
        {
            // Filters arrive as JSON text in the query string. No serializer options are passed,
            // so property names must match the model's casing exactly. The default "{ }" yields a
            // request with every filter left at its default.
            BomlaborProtectionRequestModel request = JsonSerializer.Deserialize<BomlaborProtectionRequestModel>(queryString);
            // Paging comes from its own query parameters and overwrites any paging values present
            // in the JSON.
            request.PageSize = pageSize;
            request.CurrentPage = currentPage;
            // Only a null application id falls back to the user's. An all-zero id is passed on as
            // is, unlike in Create and Update.
            var result = await _bomLaborProtectionService.GetFilterAsync(applicationId ?? user.ApplicationId, request);

            return result;
        });
    }

    [HttpGet("{id}")]
    [ProducesResponseType(typeof(ResponseObject<BomlaborProtectionResponseModel>), 200)]
    public async Task<IActionResult> GetByIdAsync(Guid id)
    {
        return await ExecuteFunction(async (RequestUser user, Guid? applicationId) =>
        {
            // The lookup uses the id alone, with no application id.
            var result = await _bomLaborProtectionService.FindAsync(id);

            return result;
        });
    }

    [HttpPost]
    [ProducesResponseType(typeof(ResponseObject<BomlaborProtectionViewModel>), 200)]
    public async Task<IActionResult> Create([FromBody] BomlaborProtectionResponseModel model)
    {
        return await ExecuteFunction(async (RequestUser user, Guid? applicationId) =>
        {
            // Both null and Guid.Empty count as missing, so either is replaced by
            // user.ApplicationId before .Value is read below.
            if (!applicationId.HasValue || (applicationId.HasValue && applicationId.Value == default(Guid)))
            {
                applicationId = user.ApplicationId;
            }
            var response = await _bomLaborProtectionService.SaveAsync(applicationId.Value, model.Header, model.Details, user.UserId);

            return response;
        });
    }

    [HttpPut("{id}")]
    [ProducesResponseType(typeof(ResponseObject<BomlaborProtectionViewModel>), 200)]
    public async Task<IActionResult> Update(Guid id, [FromBody] BomlaborProtectionResponseModel model)
    {
        return await ExecuteFunction(async (RequestUser user, Guid? applicationId) =>
        {
            // The route id overrides any id in the body, so the save targets the record named in
            // the URL.
            model.Header.Id = id;
            if (!applicationId.HasValue || (applicationId.HasValue && applicationId.Value == default(Guid)))
            {
                applicationId = user.ApplicationId;
            }
            var response = await _bomLaborProtectionService.SaveAsync(applicationId.Value, model.Header, model.Details, user.UserId);

            return response;
        });
    }

    /// <summary>
    /// Deletion is a POST with the ids in the body, and the array goes to the service unchanged.
    /// </summary>
    [HttpPost("delete/many")]
    [ProducesResponseType(typeof(ResponseObject<bool>), 200)]
    public async Task<IActionResult> DeleteMany([FromBody] Guid[] deleteIds)
    {
        return await ExecuteFunction(async (RequestUser user, Guid? applicationId) =>
        {
            var response = await _bomLaborProtectionService.DeleteManyAsync(deleteIds);

            return response;
        });
    }
}
