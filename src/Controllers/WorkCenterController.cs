/*
 * Exposes versioned HTTP endpoints for work centers: a paged and filtered list, fetch by id,
 * create, update, bulk delete and a code-availability check. Each action runs inside the base
 * class's ExecuteFunction, which supplies the calling user and an optional application id. Each
 * action also scopes its call to the injected work-center service by that id, falling back to the
 * user's ApplicationId when it is null. Create and update share one service method, SaveAsync, and
 * differ only in how the model's Id is set.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Common;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.Entities;
using System.Text.Json;

namespace GALREVAN.SProduction.Apis.Controllers;

[ApiVersion("1.0")]
[Route("v{api-version:apiVersion}/work-center")]
[ApiController]
public class WorkCenterController : ApiControllerBase
{
   
        private readonly IWorkCenterService _workCenterService;


        public WorkCenterController(
       
           IHttpRequestHelper httpRequestHelper,
           ILogger<ApiControllerBase> logger,
           IWorkCenterService workCenterService) : base(httpRequestHelper, logger)
    {
            _workCenterService = workCenterService;
        }

        [HttpGet]
        [ProducesResponseType(typeof(ResponsePagination<WorkCenter>), 200)]
        public async Task<IActionResult> GetAllAsync([FromQuery] int currentPage = 1, [FromQuery] int pageSize = 20, [FromQuery] string type = " ", [FromQuery] string queryString = "{ }")
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // This path parses with System.Text.Json using default options, which match
                // property names case-sensitively, so the JSON keys must use the model's exact
                // casing. The default "{ }" gives a model with all properties at their defaults.
                // The paging values are then overwritten from their own query parameters.
                var queryModel = JsonSerializer.Deserialize<WorkCenterQueryModel>(queryString);
                queryModel.PageSize = pageSize;
                queryModel.CurrentPage = currentPage;

                var modelResponse = await _workCenterService.GetFilterAsync(applicationId ?? user.ApplicationId, queryModel);

                return modelResponse;
            });
        }

        [HttpGet("{id}")]
        [ProducesResponseType(typeof(ResponseObject<WorkCenterModel>), 200)]
        public async Task<IActionResult> Get(Guid id)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                var modelResponse = await _workCenterService.FindAsync(applicationId ?? user.ApplicationId, id);

                return modelResponse;
            });
        }

        [HttpPost]
        [ProducesResponseType(typeof(ResponseObject<WorkCenterModel>), 200)]
        public async Task<IActionResult> Create([FromBody] WorkCenter model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Create and Update both call SaveAsync. Here the model goes through with whatever
                // Id its body carried, while Update first forces the Id from the route.
                var modelResponse = await _workCenterService.SaveAsync(applicationId ?? user.ApplicationId, model, user.UserId);

                return modelResponse;
            });
        }

        [HttpPut("{id}")]
        [ProducesResponseType(typeof(ResponseObject<WorkCenter>), 200)]
        public async Task<IActionResult> Update(Guid id, [FromBody] WorkCenter model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // The route id replaces any Id in the body before saving.
                model.Id = id;
                var modelResponse = await _workCenterService.SaveAsync(applicationId ?? user.ApplicationId, model, user.UserId);

                return modelResponse;
            });
        }

        [HttpPost("delete/many")]
        [ProducesResponseType(typeof(ResponseObject<bool>), 200)]
        public async Task<IActionResult> DeleteMany([FromBody] Guid[] deleteIds)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // All ids go to the service in a single call, and the caller's UserId is not
                // passed here.
                var modelResponse = await _workCenterService.DeleteManyAsync(applicationId ?? user.ApplicationId, deleteIds);

                return modelResponse;
            });
        }

        /// <summary>
        /// The result is the negation of the service's existence check. For example, if
        /// CheckExistCode reports the code as existing, the response is false, meaning the code is
        /// not available.
        /// </summary>
        [HttpGet("check-code-available/{code}")]
        [ProducesResponseType(typeof(ResponseObject<bool>), 200)]
        public async Task<IActionResult> CheckCodeAvailable(string code, [FromQuery] Guid? id)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Without an id the two-argument check is used. When an id is given, the overload
                // that also takes that id is called instead.
                if (!id.HasValue)
                                return !_workCenterService.CheckExistCode(applicationId ?? user.ApplicationId, code);

                return !_workCenterService.CheckExistCode(applicationId ?? user.ApplicationId, code, id.Value);
            });
        }
    }
