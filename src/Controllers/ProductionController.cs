/*
 * Exposes versioned HTTP endpoints for production records: a paged and filtered list, fetch by id,
 * create, update and bulk delete. Each action wraps its body in the base class's ExecuteFunction,
 * which passes in the calling user and an optional application id. The lambda's return value
 * becomes the response. Every action hands its work to the injected production service. Each call
 * is scoped to the supplied application id, or to the user's own ApplicationId when that is null.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Common;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Apis.Controllers;

/// <summary>
/// The version is read from the path segment after "v", so for version 1.0 the collection is
/// reached at v1.0/production.
/// </summary>
[ApiVersion("1.0")]
[Route("v{api-version:apiVersion}/production")]
[ApiController]
public class ProductionController : ApiControllerBase
{
    private readonly IProductionService _productionService;

    public ProductionController(
        IHttpRequestHelper httpRequestHelper,
        ILogger<ApiControllerBase> logger,
        IProductionService productionService) : base(httpRequestHelper, logger)
    {
        _productionService = productionService;
    }


    [HttpGet]
    [ProducesResponseType(typeof(ResponsePagination<Production>), 200)]
    public async Task<IActionResult> GetAllAsync([FromQuery] int currentPage = 1, [FromQuery] int pageSize = 20,
        [FromQuery] string type = " ", [FromQuery] string queryString = "{ }")
    {
        return await ExecuteFunction(async (user, applicationId) =>
        {
            // The filter arrives as JSON in the queryString parameter, and the default "{ }"
            // yields a model with every property at its default. The separate paging parameters
            // are applied afterwards, so any PageSize or CurrentPage inside the JSON is
            // overwritten; for example, currentPage=3 wins over "CurrentPage": 1.
            var queryModel = JsonConvert.DeserializeObject<ProductionQueryModel>(queryString);
            queryModel.PageSize = pageSize;
            queryModel.CurrentPage = currentPage;
            var modelResponse =
                await _productionService.GetFilterAsync(applicationId ?? user.ApplicationId,
                    queryModel);
            return modelResponse;
        });
    }

    [HttpGet("{id}")]
    [ProducesResponseType(typeof(ResponseObject<Production>), 200)]
    public async Task<IActionResult> Get(Guid id)
    {
        return await ExecuteFunction(async (user, applicationId) =>
        {
            var modelResponse = await _productionService.FindAsync(applicationId ?? user.ApplicationId, id);
            return modelResponse;
        });
    }

    [HttpPost]
    [ProducesResponseType(typeof(ResponseObject<Production>), 200)]
    public async Task<IActionResult> Create([FromBody] Production model)
    {
        return await ExecuteFunction(async (user, applicationId) =>
        {
            // Along with the application scope and the new model, the service receives the
            // caller's UserId.
            var modelResponse = await _productionService.CreateAsync(applicationId ?? user.ApplicationId, model,
                user.UserId);
            return modelResponse;
        });
    }

    [HttpPut("{id}")]
    [ProducesResponseType(typeof(ResponseObject<Production>), 200)]
    public async Task<IActionResult> Update(Guid id, [FromBody] Production model)
    {
        return await ExecuteFunction(async (user, applicationId) =>
        {
            // Any Id in the body is overwritten with the route id, so the record edited is always
            // the one named in the URL.
            model.Id = id;
            var modelResponse = await _productionService.EditAsync(applicationId ?? user.ApplicationId, model,
                user.UserId);
            return modelResponse;
        });
    }

    /// <summary>
    /// Bulk deletion is a POST with the id array in the body, and the whole array is passed to the
    /// service in a single call.
    /// </summary>
    [HttpPost("delete/many")]
    [ProducesResponseType(typeof(ResponseObject<bool>), 200)]
    public async Task<IActionResult> DeleteMany([FromBody] Guid[] deleteIds)
    {
        return await ExecuteFunction(async (user, applicationId) =>
        {
            var modelResponse = await _productionService.DeleteManyAsync(applicationId ?? user.ApplicationId, deleteIds);
            return modelResponse;
        });
    }
}
