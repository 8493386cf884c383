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
    /// <summary>
    /// Versioned by path segment: v1.0/working-time maps here.
    /// </summary>
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/working-time")]
    [ApiController]
    public class WorkingTimeController : ApiControllerBase
    {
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
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Only StartDate is filled, so omitting the query parameter sends a null start
                // date to the service.
                var queryModel = new WorkingTimeQueryModel
                {
                    StartDate = startDate
                };

                // A passed applicationId takes precedence; otherwise the record set is scoped to
                // the caller's ApplicationId.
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
                // Create and update share SaveAsync; the body's Id is not cleared here, and
                // user.UserId is passed along with the record.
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
                // Setting Id from the route before saving makes PUT act on the URL's record
                // regardless of the Id in the body.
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
            // POST carries the id array in the body; the service receives the array as bound,
            // including an empty one.
            return await ExecuteFunction(async (user, applicationId) =>
            {
                return await _workingTimeService.DeleteManyAsync(applicationId ?? user.ApplicationId, deleteIds);
            });
        }
    }
}
