/*
 * Exposes working-time records over versioned HTTP routes for listing, fetching, creating,
 * updating and bulk deleting, and hands each request to the injected working-time service. Every
 * action runs its work inside the inherited ExecuteFunction, whose callback supplies the calling
 * user and an optional application id. The actions pick the application scope the same way,
 * falling back to the user's own application when no application id is supplied. Create and Update
 * both go through the same SaveAsync call.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Business.Models;

namespace GALREVAN.SProduction.Apis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/working-time")]
    [ApiController]
    public class WorkingTimeController : ApiControllerBase
    {
        /// <summary>
        /// Holds the one service that all five actions call; the controller keeps no other state
        /// between requests.
        /// </summary>
        private readonly IWorkingTimeService _workingTimeService;

        public WorkingTimeController(IHttpRequestHelper httpRequestHelper, ILogger<ApiControllerBase> logger, IWorkingTimeService workingTimeService) : base(httpRequestHelper, logger)
        {
            _workingTimeService = workingTimeService;
        }

        /// <summary>
        /// GET list by filter
        /// </summary>
        [HttpGet]
        [ProducesResponseType(typeof(ResponsePagination<Entities.WorkingTime>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetAllAsync([FromQuery] DateTime? startDate)
        {
            // When applicationId is null the user's ApplicationId is used, so a request always
            // reaches the service with some application scope.
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Only the start date is forwarded as a filter; a missing query value stays null
                // in the model.
                var queryModel = new WorkingTimeQueryModel
                {
                    StartDate = startDate
                };

                return await _workingTimeService.GetFilterAsync(applicationId ?? user.ApplicationId, queryModel);
            });
        }

        /// <summary>
        /// GET get by id
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(ResponseObject<Entities.WorkingTime>), StatusCodes.Status200OK)]
        public async Task<IActionResult> Get(Guid id)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                return await _workingTimeService.FindAsync(applicationId ?? user.ApplicationId, id);
            });
        }

        /// <summary>
        /// POST create
        /// </summary>
        [HttpPost]
        [ProducesResponseType(typeof(ResponseObject<Entities.WorkingTime>), StatusCodes.Status200OK)]
        public async Task<IActionResult> Create([FromBody] Entities.WorkingTime model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // The body's Id, if any, is passed on unchanged, and the caller's UserId goes
                // along with the record.
                return await _workingTimeService.SaveAsync(applicationId ?? user.ApplicationId, model, user.UserId);
            });
        }

        /// <summary>
        /// PUT update
        /// </summary>
        [HttpPut("{id}")]
        [ProducesResponseType(typeof(ResponseObject<Entities.WorkingTime>), StatusCodes.Status200OK)]
        public async Task<IActionResult> Update(Guid id, [FromBody] Entities.WorkingTime model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // The route id overwrites any Id sent in the body, so the URL alone decides which
                // record SaveAsync receives.
                model.Id = id;
                return await _workingTimeService.SaveAsync(applicationId ?? user.ApplicationId, model, user.UserId);
            });
        }

        /// <summary>
        /// IActionResult DeleteMany
        /// </summary>
        [HttpPost("delete/many")]
        [ProducesResponseType(typeof(ResponseObject<bool>), StatusCodes.Status200OK)]
        public async Task<IActionResult> DeleteMany([FromBody] Guid[] deleteIds)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // The ids arrive as a JSON array in a POST body and are passed through as given,
                // including an empty array.
                return await _workingTimeService.DeleteManyAsync(applicationId ?? user.ApplicationId, deleteIds);
            });
        }
    }
}
